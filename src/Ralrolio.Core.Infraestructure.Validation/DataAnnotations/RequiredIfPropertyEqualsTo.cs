using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Globalization;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Core.Infraestructure.Validation.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    ///These attribute allows to validate the required state from an attribute
    ///regarding the state of another property
    /// </summary>    
    public class RequiredIfPropertyEqualsTo : ValidationAttribute
    {
        #region Class members

        private readonly string propertyName;
        private readonly object valueToCompare;

        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="propertyName">Name of the property that will affect
        /// the required state of another property</param>
        /// <param name="valueToCompare">Value that will determines the required
        /// state of the attribute tothe passed value</param>
        public RequiredIfPropertyEqualsTo(string propertyName, object valueToCompare)
        {
            this.propertyName = propertyName;
            this.valueToCompare = valueToCompare;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks that the affected attribute is valid
        /// </summary>
        /// <param name="value">Attribute value to check</param>
        /// <param name="validationContext">Context from the attribute being checked</param>
        /// <returns>ValidationResult</returns>
        protected override System.ComponentModel.DataAnnotations.ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var otherPropertyValue = ValidationAttributeHelper.GetPropertyValueFromInstance(propertyName, validationContext.ObjectInstance, validationContext.ObjectType);

            if (valueToCompare == null && otherPropertyValue == null)
                return ValidationResult.Success;

            // Equals is tried from both sides. Values of different boxed types are unequal, so the
            // property stays optional. For example, an int 5 against a long 5 returns Success
            // here.
            if (otherPropertyValue != null && !otherPropertyValue.Equals(valueToCompare))
                return ValidationResult.Success;

            if (valueToCompare != null && !valueToCompare.Equals(otherPropertyValue))
                return ValidationResult.Success;

            // An empty string counts as missing, as does any value whose ToString is empty.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                // valueToCompare is non-null here. Without a resource name, a bool uses the
                // RequiredIfIsEqualToBool template with a "Check" label, e.g. "CheckTrue". Other
                // types use RequiredIfIsEqualTo with the translated value. Placeholders are the
                // member, the other property and the value.
                string message = ((string.IsNullOrEmpty(this.ErrorMessageResourceName)))
                     ? (valueToCompare is bool ? string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("RequiredIfIsEqualToBool"), ResourceProviderFactory.TranslateLabel(validationContext.MemberName), ResourceProviderFactory.TranslateLabel(this.propertyName), ResourceProviderFactory.TranslateLabel("Check" + valueToCompare.ToString())) : string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("RequiredIfIsEqualTo"), ResourceProviderFactory.TranslateLabel(validationContext.MemberName), ResourceProviderFactory.TranslateLabel(this.propertyName), ResourceProviderFactory.TranslateLabel(valueToCompare.ToString())))
                      : ResourceProviderFactory.TranslateLabel(this.ErrorMessageResourceName);

                // Naming the member ties the error to this field rather than to the whole object.
                return new ValidationResult(message, new List<string>() { validationContext.MemberName });

            }
            return ValidationResult.Success;

        }

        #endregion
    }
}
