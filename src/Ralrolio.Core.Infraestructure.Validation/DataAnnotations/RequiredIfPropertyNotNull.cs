using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Core.Infraestructure.Validation.DataAnnotations;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    ///These attribute allows to validate the required state from a property
    ///regarding the state of another property
    /// </summary>    
    public class RequiredIfPropertyNotNull : ValidationAttribute
    {
        #region Class members

        private readonly string propertyName;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="propertyName">Name of the property that will affect
        /// the required state of another property</param>
        public RequiredIfPropertyNotNull(string propertyName)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Constructor that allows to specified an alternative error message
        /// </summary>
        /// <param name="propertyName">Name of the property that will affect
        /// the required state of another property</param>      
        /// <param name="errorMessageResourceName">Error message to be used
        /// when the validation attribute does not pass required validation</param>
        public RequiredIfPropertyNotNull(string propertyName, string errorMessageResourceName) : base()
        {
            this.propertyName = propertyName;
            // The resource is resolved through TranslateLabel when validating, not through
            // ErrorMessageResourceType.
            this.ErrorMessageResourceName = errorMessageResourceName; 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks that the affected property is valid
        /// </summary>
        /// <param name="value">Property value to check</param>
        /// <param name="validationContext">Context from the property being checked</param>
        /// <returns>ValidationResult</returns>
        protected override System.ComponentModel.DataAnnotations.ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var otherPropertyValue = ValidationAttributeHelper.GetPropertyValueFromInstance(propertyName, validationContext.ObjectInstance, validationContext.ObjectType);
            // Any non-null other value makes this required, even an empty string or false.
            if (otherPropertyValue == null)
                return ValidationResult.Success;
            // Only null fails here. Unlike the EqualsTo and RegexMatch variants, an empty string
            // passes.
            if (value == null)
            {
                // A given resource name replaces the composed message entirely. Otherwise
                // RequiredIfIsNotNull is filled with the translated member name and the translated
                // other property name.
                string message = ((string.IsNullOrEmpty(ErrorMessageResourceName)))
                 ? string.Format(CultureInfo.CurrentCulture, ResourceProviderFactory.TranslateLabel("RequiredIfIsNotNull"), ResourceProviderFactory.TranslateLabel(validationContext.MemberName), ResourceProviderFactory.TranslateLabel(this.propertyName))
                  : ResourceProviderFactory.TranslateLabel(this.ErrorMessageResourceName);
                // Naming the member ties the error to this field.
                return new ValidationResult(message, new List<string>() { validationContext.MemberName });
            }
            return ValidationResult.Success;
        }

        #endregion
    }
}
