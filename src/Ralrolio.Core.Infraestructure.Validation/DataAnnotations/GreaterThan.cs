/*
 * Requires the value to exceed the other property's value. DateTimes are compared by date, and
 * decimals and ints by value; the casts need the other value boxed as the same type. Any other
 * type passes.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;

    public class GreaterThan : ComparableAttribute
    {
        public GreaterThan(string propertyName)
            : base(propertyName)
        {
            this.ErrorMessageResourceName = "GreaterThanErrorMessage";
        }

        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            DateTime? dateTime1 = toCheck as DateTime?;
            DateTime? dateTime2 = toCompare as DateTime?;
            if (dateTime1.HasValue)
            {
                if (dateTime2.HasValue)
                {
                    return dateTime1.Value > dateTime2.Value;
                }
                else
                {
                    // Against a null other value, DateTime.CompareTo returns a positive number, so
                    // a set date passes.
                    return toCheck.CompareTo(toCompare) > 0;
                }
            }
            else if (toCheck.GetType() == typeof(decimal) && toCompare != null)
            {
                return (decimal)toCheck > (decimal)toCompare;
            }

            else if (toCheck.GetType() == typeof(int) && toCompare != null)
            {
                return (int)toCheck > (int)toCompare;
            }

            // Also reached when the other value is null for a decimal or int.
            return true;

        }
    }
}
