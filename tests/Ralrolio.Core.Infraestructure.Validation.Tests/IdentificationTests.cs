/*
 * Checks Spanish identity documents. The regex patterns and the NifCifValidator attribute on
 * Titular must accept valid NIF, NIE and CIF values, reject wrong control characters and report a
 * missing document, and the NIF helper must compute the control letter.
 */
using System.Text.RegularExpressions;
using Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Validation.Tests
{
    public class IdentificationTests
    {
        /// <summary>
        /// The G rows show a CIF whose control may be a digit or a letter, while A takes only a
        /// digit and P only a letter, as the rejected rows confirm.
        /// </summary>
        [Theory]
        [InlineData("12345678Z", DefaultRegexDefinitions.NifRegex)]
        [InlineData("X1234567L", DefaultRegexDefinitions.NieRegex)]
        [InlineData("Y1234567X", DefaultRegexDefinitions.NieRegex)]
        [InlineData("Z1234567R", DefaultRegexDefinitions.NieRegex)]
        [InlineData("A58818501", DefaultRegexDefinitions.CifRegex)]
        [InlineData("P1234567D", DefaultRegexDefinitions.CifRegex)]
        [InlineData("G12345674", DefaultRegexDefinitions.CifRegex)]
        [InlineData("G1234567D", DefaultRegexDefinitions.CifRegex)]
        public void AcceptsValidNifNieAndCif(string documento, string pattern)
        {
            Assert.Matches(new Regex(pattern), documento);
            Assert.Empty(DataAnnotationsTests.Validate(new Titular { Documento = documento }));
        }

        /// <summary>
        /// W is not an accepted NIE prefix; the other rows keep their format but change the control
        /// character.
        /// </summary>
        [Theory]
        [InlineData("12345678A")]
        [InlineData("X1234567A")]
        [InlineData("W1234567L")]
        [InlineData("A5881850A")]
        [InlineData("P12345674")]
        public void RejectsWrongControlCharacters(string documento)
        {
            // The attribute appends its constructor text to the base message.
            Assert.Equal("El NIF o CIF no es válido. Revise el documento del titular",
                DataAnnotationsTests.Validate(new Titular { Documento = documento })["Documento"]);
        }

        [Fact]
        public void EmptyDocumentDependsOnAllowEmpty()
        {
            // An empty document fails with no member name, so the helper keys it by an empty
            // string; Representante passes because its attribute allows an empty value.
            Assert.Equal("Debe indicar el NIF o CIF. Documento", DataAnnotationsTests.Validate(new Titular())[""]);
            Assert.Empty(DataAnnotationsTests.Validate(new Representante()));
        }

        [Fact]
        public void SkipsNonResidentsAndOtherDocuments()
        {
            // The attribute reads Residente and IsTipoDocumentoOtros from the instance, and either
            // one skips the check even for a malformed value.
            Assert.Empty(DataAnnotationsTests.Validate(new Titular { Residente = false, Documento = "123" }));
            Assert.Empty(DataAnnotationsTests.Validate(new Titular { IsTipoDocumentoOtros = true, Documento = "123" }));
        }

        [Fact]
        public void CalculatesNifCharacter()
        {
            // 12345678 gives Z, which is why 12345678Z is accepted and 12345678A rejected.
            Assert.Equal("Z", NifCifValidationFunctions.CalculateNifCharacter("12345678"));
            Assert.Equal("El NIF no es válido", new NifIdentificationValidator().ValidateIdentification("12345678A").ErrorMessage);
        }
    }
}
