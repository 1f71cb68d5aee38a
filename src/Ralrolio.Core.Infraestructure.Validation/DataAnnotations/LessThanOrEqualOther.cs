/*
 * Requires the value to be at most the other property's value. Two DateTimes are compared
 * directly, and anything else goes through the value's IComparable.CompareTo; for example, 3
 * against 5 gives a negative result and passes.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;

    public class LessThanOrEqualOther : ComparableAttribute
    {
        public LessThanOrEqualOther(string propertyName)
            : base(propertyName)
        {
            this.ErrorMessageResourceName = "LessThanOrEqualErrorMessage";
        }

        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            DateTime? dateTime1 = toCheck as DateTime?;
            DateTime? dateTime2 = toCompare as DateTime?;

            if (dateTime1.HasValue && dateTime2.HasValue)
            {
                return dateTime1.Value <= dateTime2.Value;
            }
            else
            {
                return toCheck.CompareTo(toCompare) <= 0;
            }
        }
    }
}
