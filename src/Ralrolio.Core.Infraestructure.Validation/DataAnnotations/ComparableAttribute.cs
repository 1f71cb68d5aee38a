/*
 * Base for attributes that check the decorated value against another property of the same object,
 * named at construction. IsValid lets null or non-IComparable values pass, fetches the other value
 * through ValidationAttributeHelper and hands both to the subclass's Compare; a false result
 * becomes a failure that lists the member name.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
    using global::Core.Infraestructure.Validation.DataAnnotations;

    public abstract class ComparableAttribute : ValidationAttribute
    {
        /// <summary>
        /// Name of the other property; it also fills the second placeholder of the resource
        /// message.
        /// </summary>
        private readonly string propertyName;

        public ComparableAttribute(string propertyName)
        {
            this.propertyName = propertyName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var toCheck = value as IComparable;
            // Because of this check, subclasses never receive a null toCheck.
            if (toCheck == null)
                return ValidationResult.Success;

            var toCompare = ValidationAttributeHelper.GetPropertyValueFromInstance(this.propertyName, validationContext.ObjectInstance,
                 validationContext.ObjectType);

            var result = this.Compare(toCheck, toCompare);
            if (result)
                return ValidationResult.Success;

            var errorMessage = this.GetErrorMessage(validationContext.MemberName);
            return new ValidationResult(errorMessage, new List<string> { validationContext.MemberName });
        }

        /// <summary>
        /// Returns true when the pair is acceptable; toCompare may be null or of any type.
        /// </summary>
        protected abstract bool Compare(IComparable toCheck, object toCompare);

        /// <summary>
        /// An explicit ErrorMessage comes first, then the resource named by
        /// ErrorMessageResourceName with {0} as the translated member and {1} as the translated
        /// other property, then fixed text. The subclasses here set the resource name in their
        /// constructors.
        /// </summary>
        private string GetErrorMessage(string memberName)
        {
            if (!string.IsNullOrEmpty(this.ErrorMessage))
            {
                return this.ErrorMessage;
            }

            if (!string.IsNullOrEmpty(this.ErrorMessageResourceName))
            {
                return string.Format(CultureInfo.CurrentCulture,
                    ResourceProviderFactory.TranslateLabel(this.ErrorMessageResourceName),
                    ResourceProviderFactory.TranslateLabel(memberName),
                    ResourceProviderFactory.TranslateLabel(this.propertyName));
            }

            return $"Should be greater than or equal to {this.propertyName}";
        }
    }
}
