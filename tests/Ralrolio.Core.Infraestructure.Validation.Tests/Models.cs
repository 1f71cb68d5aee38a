/*
 * Provides the model classes the validation tests run against. Most properties carry a
 * data-annotation attribute that names a sibling property to compare with or depend on. Cliente
 * and Pedido instead validate through FluentValidation and build a fresh validator on every
 * Validate call. Their rule-set overload goes through DefaultValidators, so the default rules
 * still run alongside the named set.
 */
using System;
using System.Collections.Generic;
using FluentValidation;
using Ralrolio.Core.Infraestructure.Validation.DataAnnotations;
using Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification;

namespace Ralrolio.Core.Infraestructure.Validation.Tests
{
    /// <summary>
    /// Each date attribute compares against FechaInicio, and the tests expect the comparison by
    /// calendar day, not by time.
    /// </summary>
    public class Periodo
    {
        public DateTime FechaInicio { get; set; }

        [GreaterThanOrEqual("FechaInicio")]
        public DateTime FechaFin { get; set; }

        [LessThanOrEqual("FechaInicio")]
        public DateTime? FechaAlta { get; set; }

        /// <summary>
        /// Equal to FechaInicio fails, and null passes.
        /// </summary>
        [GreaterThanOrNull("FechaInicio")]
        public DateTime? FechaBaja { get; set; }

        /// <summary>
        /// With FechaInicio in 2026, 2025 passes and 2026 fails.
        /// </summary>
        [YearPreviousDateTime("FechaInicio")]
        public int? Ejercicio { get; set; }
    }

    public class Importes
    {
        public decimal Limite { get; set; }

        [GreaterThan("Limite")]
        public decimal Mayor { get; set; }

        [LessThan("Limite")]
        public decimal Menor { get; set; }

        /// <summary>
        /// The true flag makes -1 fail against 0 while -10 passes against 10.
        /// </summary>
        [LessThanOrEqual("Limite", true)]
        public decimal Absoluto { get; set; }

        [LessThanOrEqualOther("Limite")]
        public decimal MenorOIgual { get; set; }

        /// <summary>
        /// Adds Suma to Limite and checks the total against 100: 0 + 101 fails, 10 + 90 passes.
        /// </summary>
        [SumLessThanOrEqual("Limite", 100)]
        public decimal Suma { get; set; }

        /// <summary>
        /// Fails when Limite is 0 and passes when it is 10.
        /// </summary>
        [CanHasValue("Limite")]
        public decimal Bonificacion { get; set; }

        /// <summary>
        /// A Valoracion of 0 still fails while Limite is 0.
        /// </summary>
        [RequiredIfNoContainValue("Limite")]
        public decimal? Valoracion { get; set; }
    }

    public class Direccion
    {
        public string Pais { get; set; }

        public bool Extranjera { get; set; }
    }

    public class Solicitud
    {
        public bool Autonomo { get; set; }

        [RequiredIfPropertyEqualsTo("Autonomo", true)]
        public string Epigrafe { get; set; }

        public Direccion Direccion { get; set; }

        /// <summary>
        /// The dotted path reads the nested Direccion.Pais; a null Direccion does not make
        /// Provincia required.
        /// </summary>
        [RequiredIfPropertyEqualsTo("Direccion.Pais", "ES")]
        public string Provincia { get; set; }

        [RequiredIfPropertyEqualsTo("Direccion.Extranjera", true)]
        public string Pasaporte { get; set; }

        public string Email { get; set; }

        [RequiredIfPropertyNotNull("Email")]
        public string Contacto { get; set; }

        public string Codigo { get; set; }

        [RequiredIfPropertyRegexMatch("Codigo", "^A")]
        public string Detalle { get; set; }

        public string Tipo { get; set; }

        /// <summary>
        /// Horas must be 1 to 10 only while Tipo is P; otherwise 0 passes.
        /// </summary>
        [RangeRequiredIfPropertyEqualsTo("Tipo", "P", 1, 10)]
        public int Horas { get; set; }
    }

    public class Persona
    {
        [IsRequired]
        public string Nombre { get; set; }
    }

    public class Empleado
    {
        public bool Residente { get; set; }

        public bool Casado { get; set; }

        [IsRequired]
        public string Nombre { get; set; }

        /// <summary>
        /// The first argument is the label shown in the message, and the second is the property
        /// that switches the rule on; the tests expect no failures while Residente is false.
        /// </summary>
        [IsRequired("NombreConyuge", "Casado")]
        public string Conyuge { get; set; }
    }

    public class Nomina
    {
        [Positive]
        public int Dias { get; set; }

        [PositiveNonZero]
        public decimal Importe { get; set; }

        [PositiveNonZero]
        public int Pagas { get; set; }

        [PositiveNonZero]
        public double Horas { get; set; }

        /// <summary>
        /// The string is read as a number: "0" and "uno" fail, "2" and null pass.
        /// </summary>
        [PositiveNonZero]
        public string Coeficiente { get; set; }

        [Percentage]
        public int Porcentaje { get; set; }

        [Positive]
        public decimal? Descuento { get; set; }

        [Percentage]
        public decimal? Retencion { get; set; }

        public int JornadaMaxima { get; set; }

        /// <summary>
        /// Allows 0 up to JornadaMaxima, both inclusive.
        /// </summary>
        [RangeByTipoJornada("JornadaMaxima")]
        public int Jornada { get; set; }
    }

    public class Contacto
    {
        [PhoneValidator]
        public string Telefono { get; set; }

        [MultipleMailValidation]
        public string Correos { get; set; }

        [RegExpression("^[0-9]{5}$")]
        public string CodigoPostal { get; set; }

        /// <summary>
        /// The second argument names the resource whose text replaces the default message.
        /// </summary>
        [RegExpression(DefaultRegexDefinitions.CifRegex, "CifInvalid")]
        public string Cif { get; set; }

        [IBANIsValid]
        public string Iban { get; set; }

        /// <summary>
        /// The true flag lets a non-Spanish IBAN such as a GB one pass.
        /// </summary>
        [IBANIsValid(true)]
        public string IbanExtranjero { get; set; }

        [ListMinLength(1)]
        public List<string> Telefonos { get; set; }

        [ListMaxLength(2)]
        public List<string> Emails { get; set; }
    }

    public class Titular
    {
        /// <summary>
        /// Defaults to true so the document check applies unless a test turns it off.
        /// </summary>
        public bool Residente { get; set; } = true;

        public bool IsTipoDocumentoOtros { get; set; }

        /// <summary>
        /// The text is appended to the failure message.
        /// </summary>
        [NifCifValidator("Revise el documento del titular")]
        public string Documento { get; set; }
    }

    public class Representante
    {
        /// <summary>
        /// The true flag accepts an empty value.
        /// </summary>
        [NifCifValidator(true)]
        public string Nif { get; set; }
    }

    public class Cliente : ValidatableEntity
    {
        public string Nombre { get; set; }

        public int Edad { get; set; }

        public string Email { get; set; }

        public override InternalValidationResult Validate()
        {
            return new ClienteValidator().Validate(this);
        }

        public override InternalValidationResult Validate(string ruleSet)
        {
            return DefaultValidators.Validate(new ClienteValidator(), this, ruleSet: ruleSet);
        }
    }

    public class ClienteValidator : InternalAbstractValidator<Cliente>
    {
        public ClienteValidator()
        {
            RuleFor(c => c.Nombre).NotEmpty().WithMessage("Falta el nombre");
            // the same failure twice: InternalValidationResult.Errors gives it once
            RuleFor(c => c.Nombre).NotEmpty().WithMessage("Falta el nombre");
            RuleFor(c => c.Edad).GreaterThan(0).WithMessage("La edad debe ser mayor que cero");
            // The Email rule runs only when the Alta rule set is requested.
            RuleSet("Alta", () => RuleFor(c => c.Email).NotEmpty().WithMessage("Falta el correo"));
        }
    }

    /// <summary>
    /// Same pattern as Cliente, but with a Guid identifier.
    /// </summary>
    public class Pedido : ValidatableEntityWithTypeId<Guid>
    {
        public string Referencia { get; set; }

        public override InternalValidationResult Validate()
        {
            return new PedidoValidator().Validate(this);
        }

        public override InternalValidationResult Validate(string ruleSet)
        {
            return DefaultValidators.Validate(new PedidoValidator(), this, ruleSet: ruleSet);
        }
    }

    public class PedidoValidator : InternalAbstractValidator<Pedido>
    {
        public PedidoValidator()
        {
            RuleFor(p => p.Referencia).NotEmpty().WithMessage("Falta la referencia");
        }
    }
}
