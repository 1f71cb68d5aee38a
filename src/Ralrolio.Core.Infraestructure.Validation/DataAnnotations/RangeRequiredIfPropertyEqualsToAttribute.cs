/*
 * RangeAttribute that only applies when another property equals a fixed value; otherwise it
 * returns success without checking the range.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System.ComponentModel.DataAnnotations;
    using global::Core.Infraestructure.Validation.DataAnnotations;

    public class RangeRequiredIfPropertyEqualsTo : RangeAttribute
    {
        private readonly string propertyName;
        private readonly object valueToCompare;

        public RangeRequiredIfPropertyEqualsTo(string propertyName, object valueToCompare, int min, int max)
            : base(min, max)
        {
            this.propertyName = propertyName;
            this.valueToCompare = valueToCompare;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var propertyValue = ValidationAttributeHelper.GetPropertyValueFromInstance(this.propertyName, validationContext.ObjectInstance, validationContext.ObjectType);
            // If both values are null, the range is skipped. A non-null property value is compared
            // with Equals, and only an equal one reaches the range; a null property with a
            // non-null target also skips it. Equals is type-sensitive, so a boxed int 1 does not
            // equal a boxed long 1.
            if (valueToCompare == null && propertyValue == null)
                return ValidationResult.Success;

            if (propertyValue != null)
            {
                if (!propertyValue.Equals(valueToCompare))
                    return ValidationResult.Success;
            }
            else if (valueToCompare != null)
            {
                if (!valueToCompare.Equals(propertyValue))
                    return ValidationResult.Success;
            }

            return base.IsValid(value, validationContext);
        }
    }
}
