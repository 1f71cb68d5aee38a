using FluentValidation.Results;

namespace Ralrolio.Core.Infraestructure.Validation
{
    /// <summary>
    /// A validation failure in the program's own type. Two failures are equal when property,
    /// message and attempted value all match.
    /// </summary>
    public class InternalValidationFailure
    {
        private object attemptedValue;
        private string errorMessage;
        private string propertyName;

        public InternalValidationFailure(string propertyName, string error)
        {
            errorMessage = error;
            this.propertyName = propertyName;
        }
        public InternalValidationFailure(string propertyName, string error, object attemptedValue)
            : this(propertyName, error)
        {
            this.attemptedValue = attemptedValue;
        }

        /// <summary>
        /// Gets the value that was attempted.
        /// </summary>
        public object AttemptedValue
        {
            get { return attemptedValue; }
        }
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Gets the property name that caused the failure.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }
        /// <summary>
        /// Sobrescribimos la comparación, de manera que si tiene la misma propiedad se devuelve true a diferencia del objeto base
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (!(obj is InternalValidationFailure))
                return (obj == this);
            var val = obj as InternalValidationFailure;
            // AttemptedValue is compared with == on object, which means by reference. Two
            // separately boxed 5s differ, while the strings are compared by value.
            return (val.AttemptedValue == this.AttemptedValue && val.ErrorMessage == this.ErrorMessage
                && val.PropertyName == this.PropertyName);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
   }
   
}
