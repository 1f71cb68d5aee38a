/*
 * Passes when the value is a DateTime strictly later than the other property's DateTime. If either
 * side is not a DateTime, including a null other value, it passes.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
    using System;

    public class GreaterThanOrNull : ComparableAttribute
    {
        public GreaterThanOrNull(string propertyName)
            : base(propertyName)
        {
            this.ErrorMessageResourceName = "GreaterThanErrorMessage";
        }

        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            DateTime? dateTime1 = toCheck as DateTime?;
            DateTime? dateTime2 = toCompare as DateTime?;
            if (!dateTime1.HasValue || !dateTime2.HasValue)
            {
                return true;
            }

            // The comparison is strict, so two identical dates fail.
            return dateTime1.Value > dateTime2.Value;
        }
    }
}
