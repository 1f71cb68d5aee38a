/*
 * Required-field check that can be switched off per object. A false "Residente" property, or a
 * false property named by PropertyNameResourceBool, makes the field optional. Otherwise it sets a
 * translated display name and error message and defers to RequiredAttribute.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class IsRequired : RequiredAttribute
    {
        /// <summary>
        /// When set, this resource key is used in the message instead of the member name.
        /// </summary>
        public string PropertyNameResource { get; set; }

        /// <summary>
        /// Name of a property on the validated object; when it exists and is false, validation is
        /// skipped.
        /// </summary>
        public string PropertyNameResourceBool { get; set; }

        public IsRequired() { }
        public IsRequired(string propertyNameResource)
        {
            PropertyNameResource = propertyNameResource;
        }


        public IsRequired(string propertyNameResource, string propertyNameResourceBool)
        {
            PropertyNameResource = propertyNameResource;

            PropertyNameResourceBool = propertyNameResourceBool;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            #region IsNacional

            object instance = validationContext.ObjectInstance;

            Type type = instance.GetType();

            if (type != null)
            {
                var propertyInfo = type.GetProperty("Residente");

                if (propertyInfo != null)
                {
                    var proValue = propertyInfo.GetValue(instance);

                    // Convert.ToBoolean gives false for null, so a null flag also skips the check.
                    if (!Convert.ToBoolean(proValue))
                    {
                        return ValidationResult.Success;
                    }
                }

                // This runs even when Residente is missing; the two gates apply independently.
                if (!string.IsNullOrEmpty(PropertyNameResourceBool))
                {
                    propertyInfo = type.GetProperty(PropertyNameResourceBool);

                    if (propertyInfo != null)
                    {
                        var proValue = propertyInfo.GetValue(instance);

                        if (!Convert.ToBoolean(proValue))
                        {
                            return ValidationResult.Success;
                        }
                    }
                }

            }

            #endregion

            // The base attribute formats its message with this display name.
            validationContext.DisplayName = ResourceProviderFactory.TranslateLabel(validationContext.MemberName);


            this.SetErrorMessage(validationContext.MemberName);
            return base.IsValid(value, validationContext);
        }

        private void SetErrorMessage(string memberName)
        {
            if (!string.IsNullOrEmpty(PropertyNameResource))
                memberName = PropertyNameResource;

            // Only an empty ErrorMessage is filled, and the message is stored on the attribute
            // instance, so the text built on the first run is kept for later runs.
            if (string.IsNullOrEmpty(this.ErrorMessage))
            {
                this.ErrorMessage = string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("IsRequired"), ResourceProviderFactory.TranslateLabel(memberName));
            }
        }
    }
}
