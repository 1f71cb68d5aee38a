/*
 * RegularExpressionAttribute with translated messages. When MessageResource is set, the error text
 * is that resource's translation. Otherwise the display name becomes the translated member name,
 * and an empty ErrorMessage falls back to the translated "RegExpression" key.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class RegExpression : RegularExpressionAttribute
    {
        public RegExpression(string pattern) : base(pattern)
        {
        }

        public RegExpression(string pattern, string messageResource) : base(pattern)
        {
            this.MessageResource = messageResource;
        }

        public string MessageResource
        {
            get;
            set;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if(!string.IsNullOrEmpty(this.MessageResource))
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel(this.MessageResource),
                    new object[] { });
            }
            else
            {
                // Only set when no resource is used, so the base's message formatting can show the
                // translated name.
                validationContext.DisplayName = ResourceProviderFactory.TranslateLabel(validationContext.MemberName);
            }
            
            
            this.SetErrorMessage(validationContext.MemberName);
            // The base treats null and empty strings as valid and otherwise requires the pattern
            // to match the whole text.
            return base.IsValid(value, validationContext);
        }

        private void SetErrorMessage(string memberName)
        {
            if (!string.IsNullOrEmpty(this.MessageResource))
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel(this.MessageResource),
                    new object[] { });
            }
            else
            { 
                // ErrorMessage lives on the attribute instance, so once it is filled the fallback
                // is not recomputed on later calls.
                if (string.IsNullOrEmpty(this.ErrorMessage))
                {
                    this.ErrorMessage = ResourceProviderFactory.TranslateLabel("RegExpression");
                }
            }
        }
    }
}
