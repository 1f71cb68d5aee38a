/*
 * Checks that a non-empty value matches DefaultRegexDefinitions.PhoneRegex; null or empty text
 * passes. The failure result carries the translated "InvalidPhone" text, formatted with the
 * translated member name, and lists that member.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class PhoneValidator : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string translate = ResourceProviderFactory.TranslateLabel("InvalidPhone");
            string translateField = ResourceProviderFactory.TranslateLabel(validationContext.MemberName);

            // This result is built on every call, even when the value passes; the translated
            // member name fills {0}.
            ValidationResult result = new ValidationResult(string.Format(culture, translate, translateField,
                    new[] { validationContext.MemberName }), new List<string> { validationContext.MemberName });

            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return System.ComponentModel.DataAnnotations.ValidationResult.Success;
            }
            else
            {
                return System.Text.RegularExpressions.Regex.IsMatch(value.ToString(), DefaultRegexDefinitions.PhoneRegex)
                     ? System.ComponentModel.DataAnnotations.ValidationResult.Success : result;
            }                
        }
    }
}
