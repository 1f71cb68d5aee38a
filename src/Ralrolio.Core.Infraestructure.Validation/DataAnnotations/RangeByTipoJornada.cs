/*
 * Upper-bound check against another property. When both the value and that property's value are
 * ints and the value is larger, it fails with a Spanish message quoting 0 and the other value.
 * Every other case passes, including any exception.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using global::Core.Infraestructure.Validation.DataAnnotations;

    public class RangeByTipoJornada : ValidationAttribute
    {
        private readonly string PropertyName;

        public RangeByTipoJornada(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public double Maximo { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                object comparingValue = ValidationAttributeHelper.GetPropertyValueFromInstance(this.PropertyName, validationContext.ObjectInstance, validationContext.ObjectType);

                if (comparingValue is int && value is int)
                {
                    int comparing = Convert.ToInt32(comparingValue);
                    int valueInt = Convert.ToInt32(value);
                    // With the other property at 40, a value of 45 fails and 40 passes; a negative
                    // value is not rejected here.
                    if (valueInt > comparing)
                    {
                        string errorMessage = string.Format("El valor debe estar entre {0} y {1}.", 0, comparing);

                        return new ValidationResult(errorMessage, new List<string> { validationContext.MemberName });
                    }
                }
            }
            catch (Exception)
            {
            }

            return ValidationResult.Success;
        }
    }
}
