namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    using System.Globalization;
    using System.ComponentModel.DataAnnotations;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class NifIdentificationValidator : IdentificationValidator
    {
        public bool IsRightValidator(string value)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(value.ToString(), "^[0-9]{1,8}[TRWAGMYFPDXBNJZSQVHLCKE]|[KLM][0-9]{1,7}[TRWAGMYFPDXBNJZSQVHLCKE]$");
        }

        public ValidationResult ValidateIdentification(string value)
        {
            if (NifCifValidationFunctions.ValidateNIF(value))
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("NifInvalid"),
                new object[] { }));
        }
    }
}
