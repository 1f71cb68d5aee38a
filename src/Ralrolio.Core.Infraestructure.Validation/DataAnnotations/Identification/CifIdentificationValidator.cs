/*
 * Adapter for CIF codes. IsRightValidator tests the text against the CIF pattern, and
 * ValidateIdentification runs NifCifValidationFunctions.ValidateCIF, turning a failure into the
 * translated "CifInvalid" message with no member names attached.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;

    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class CifIdentificationValidator : IdentificationValidator
    {
        public bool IsRightValidator(string value)
        {
            // This is only a format check; the checksum is verified in ValidateIdentification.
            return System.Text.RegularExpressions.Regex.IsMatch(value, DefaultRegexDefinitions.CifRegex);
        }

        public ValidationResult ValidateIdentification(string value)
        {
            if (NifCifValidationFunctions.ValidateCIF(value))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("CifInvalid"),
                new object[] { }));
        }
    }
}
