using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using System.Globalization;
using Core.Infraestructure.Validation.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    ///This attribute is a variant of the "RequiredIfPropertyEqualsTo" attribute,  it allows to validate
    ///the required state from an atribute regarding the state of another attribute, a regular 
    ///expression is used to determien the required state 
    /// </summary>    
    public class RequiredIfPropertyRegexMatch : ValidationAttribute
    {
        #region Class members

        private string propertyName;
        private string regexToMatch;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="propertyName">Name of the property that will affect
        /// the required state of another property</param>
        /// <param name="regexToMatch">Regular expression that will determince the required
        /// state of the affected attribute</param>
        public RequiredIfPropertyRegexMatch(string propertyName, string regexToMatch)
        {
            this.propertyName = propertyName;
            this.regexToMatch = regexToMatch;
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

            // The other value is matched through its ToString, e.g. integer 42 as "42". IsMatch is
            // unanchored unless the pattern has ^ or $, so a match anywhere in the text makes this
            // property required.
            if (otherPropertyValue == null || !Regex.IsMatch(otherPropertyValue.ToString(), regexToMatch))
                return ValidationResult.Success;

            // An empty string counts as missing, as does any value whose ToString is empty.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                
                // This reuses the RequiredIfIsEqualTo template. Unlike EqualsTo, the third
                // argument is the other property's raw value, not a translated label.
                string message = string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("RequiredIfIsEqualTo"), ResourceProviderFactory.TranslateLabel(validationContext.MemberName), ResourceProviderFactory.TranslateLabel(this.propertyName), otherPropertyValue);
                
                return new ValidationResult(message, new List<string>() { validationContext.MemberName });

            }
            return ValidationResult.Success;

        }

        #endregion
    }
}
