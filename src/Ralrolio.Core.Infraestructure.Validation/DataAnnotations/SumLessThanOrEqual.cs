using System;
using System.ComponentModel.DataAnnotations;
using Core.Infraestructure.Validation.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// Checks that the addition of the value to check and the value to compare 
    /// is less than or equals to a specified amount;
    /// Should only be used for decimal values.
    /// </summary>
    public class SumLessThanOrEqual : ComparableAttribute
    {
        #region Class attributes

        /// <summary>
        /// The limit is a double because decimal is not a valid attribute argument type.
        /// </summary>
        private double sum;

        #endregion
        #region Constructors

        /// <summary>
        /// Creates a new instance of this attribute.
        /// </summary>
        /// <param name="propertyName">The name of the property to compare</param>
        public SumLessThanOrEqual(string propertyName, double sum)
            : base(propertyName)
        {
            this.sum = sum;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the logics to check that the addition of
        /// to toCheck and toCompare properties is less than or equals
        /// to a specified amount.
        /// Both values should have the same type.
        /// </summary>        
        /// <param name="toCheck">Value to be compared</param>
        /// <param name="toCompare">Value that serves as a reference to the comparison</param>
        /// <returns></returns>
        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            // Both values must be boxed decimal. Any other type, including double or int, throws
            // ArgumentException instead of returning a failed validation.
            if (toCheck is decimal && toCompare is decimal)
            {
                // The addition is done in decimal, where overflow throws OverflowException. It is
                // then widened to double for the bound, e.g. 0.1m + 0.2m = 0.3m gives 0.3 <= 0.3,
                // true.
                return decimal.ToDouble((decimal)toCheck + ((decimal)toCompare)) <= sum;
            }
            else
                throw new ArgumentException("The arguments should be decimal");
        }

        #endregion
    }
}
