/*
 * Adapter for NIE codes. IsRightValidator tests the text against the NIE pattern, and
 * ValidateIdentification runs NifCifValidationFunctions.ValidateNIE, turning a failure into the
 * translated "NifInvalid" message with no member names attached.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class NieIdentificationValidator : IdentificationValidator
    {
        public bool IsRightValidator(string value)
        {
            // This is only a format check; the checksum is verified in ValidateIdentification.
            return System.Text.RegularExpressions.Regex.IsMatch(value, DefaultRegexDefinitions.NieRegex);
        }

        public ValidationResult ValidateIdentification(string value)
        {
            if (NifCifValidationFunctions.ValidateNIE(value))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("NifInvalid"),
                new object[] { }));
        }
    }
}
