/*
 * Attribute that passes an int year only when it comes before the year of a compared DateTime
 * property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    public class YearPreviousDateTime : ComparableAttribute
    {
        public YearPreviousDateTime(String propertyName)
            : base(propertyName)
        {
            ErrorMessageResourceName = "AnyoIncorrecto";
        }

        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            var checkYear = toCheck as int?;
            var compareDate = toCompare as DateTime?;
            if (checkYear.HasValue && compareDate.HasValue)
            {
                // If the compared year is Y, then Y-1 passes and Y fails.
                return checkYear.Value <= compareDate.Value.Year - 1;
            }
            else
            {
                // Any other type pairing, or a null on either side, passes.
                return true;
            }
        }
    }
}
