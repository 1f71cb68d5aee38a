using System;
using System.ComponentModel.DataAnnotations;
using Core.Infraestructure.Validation.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// Checks that the value of the property is greater than or equal to the value
    /// of the property to compare.
    /// Both values should have the same type.
    /// </summary>    
    public class GreaterThanOrEqual : ComparableAttribute
    {

        /// <summary>
        /// propertyName names the property whose value is the lower bound. The failure text is read
        /// from the resource named below.
        /// </summary>
        public GreaterThanOrEqual(string propertyName)
        : base(propertyName)
        {
            ErrorMessageResourceName = "GreaterThanOrEqualErrorMessage";
        }

        /// <summary>
        /// Performs the logic for comparing a value greater than
        /// or equal to the other determined value
        /// </summary>
        /// <param name="toCheck">Value to be compared</param>
        /// <param name="toCompare">Value that serves as a reference to the comparison</param>
        /// <returns></returns>
        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            var checkDate = toCheck as DateTime?;
            var compareDate = toCompare as DateTime?;
            if (checkDate.HasValue)
            {
                if (compareDate.HasValue)
                {
                    // Dates are compared by day only, because the time part is dropped. So 10
                    // March at 18:00 is not later than 10 March at 00:00, and both pass.
                    DateTime toCheckDate = new DateTime(checkDate.Value.Year, checkDate.Value.Month, checkDate.Value.Day);
                    DateTime toCompareDate = new DateTime(compareDate.Value.Year, compareDate.Value.Month, compareDate.Value.Day);
                    return toCheckDate >= toCompareDate;
                }
                else
                {
                    // A date compared with a value that is not a date falls back to CompareTo of
                    // the date itself.
                    return (toCheck.CompareTo(toCompare) >= 0);
                }
            }
            else if (toCheck.GetType() == typeof(decimal))
            {
                // toCompare must hold a decimal as well. The unboxing cast throws on null or on
                // any other type.
                return (decimal)toCheck >= (decimal)toCompare;
            }
            else if (toCheck.GetType() == typeof(Int32) && toCompare != null)
            {
                // An int compared with null, or a value of any other type, reaches the last branch
                // and passes.
                return (int)toCheck >= (int)toCompare;
            }
            else
            return true; 

        }
    }
   
}
