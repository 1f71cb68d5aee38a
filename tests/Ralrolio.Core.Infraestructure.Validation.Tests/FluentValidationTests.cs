/*
 * Exercises the FluentValidation wrappers through the Cliente and Pedido models. It covers
 * whole-object validation, validation of chosen properties, rule sets, entities that validate
 * themselves, and label lookup through the resource manager.
 */
using System;
using System.Linq;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Validation.Tests
{
    public class FluentValidationTests
    {
        [Fact]
        public void ValidateGivesErrorsWithoutRepeats()
        {
            // A blank Cliente fails Nombre and Edad in rule order, and GetErrorsAsString ends each
            // message with a space and a newline.
            var result = new ClienteValidator().Validate(new Cliente());

            Assert.False(result.IsValid);
            Assert.Equal(new[] { "Nombre", "Edad" }, result.Errors.Select(e => e.PropertyName));
            Assert.Equal("Falta el nombre \nLa edad debe ser mayor que cero \n", result.GetErrorsAsString());
        }

        [Fact]
        public void ValidatesOnlyTheNamedProperties()
        {
            var validator = new ClienteValidator();

            // The string overload and the expression overload both limit the run to the named
            // property.
            Assert.Equal(new[] { "Edad" }, DefaultValidators.Validate(validator, new Cliente(), "Edad").Errors.Select(e => e.PropertyName));
            Assert.Equal(new[] { "Nombre" }, DefaultValidators.Validate(validator, new Cliente(), c => c.Nombre).Errors.Select(e => e.PropertyName));
        }

        [Fact]
        public void RuleSetRunsBesideTheDefaultRules()
        {
            // The Alta rule set adds the Email rule without dropping the default Edad rule; Nombre
            // passes.
            var result = DefaultValidators.Validate(new ClienteValidator(), new Cliente { Nombre = "Ana" }, ruleSet: "Alta");

            Assert.Equal(new[] { "Edad", "Email" }, result.Errors.Select(e => e.PropertyName));
        }

        [Fact]
        public void EntitiesValidateThemselves()
        {
            Assert.True(new Cliente { Nombre = "Ana", Edad = 30 }.Validate().IsValid);
            Assert.Equal("Falta el correo \n", new Cliente { Nombre = "Ana", Edad = 30 }.Validate("Alta").GetErrorsAsString());
            // Pedido uses a Guid identifier, and its validator reports the missing Referencia as
            // the single error.
            Assert.Equal("Falta la referencia", new Pedido { Id = Guid.NewGuid() }.Validate().Errors.Single().ErrorMessage);
        }

        [Fact]
        public void TranslatesLabelsOrGivesTheNameBack()
        {
            // A name with a resource entry gives back its text, and a name without one gives back
            // the name itself.
            Assert.Equal("El campo {0} es obligatorio.", ResourceProviderFactory.TranslateLabel("IsRequired"));
            Assert.Equal("FechaInicio", ResourceProviderFactory.TranslateLabel("FechaInicio"));
        }
    }
}
