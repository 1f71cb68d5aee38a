/*
 * When the value is positive, the other property must also be positive, while zero or negative
 * values pass. Both values must be boxed decimals for the casts; for example, 5 against 0 fails.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;

    public class CanHasValue : ComparableAttribute
    {
        public CanHasValue(string propertyName)
            : base(propertyName)
        {
            this.ErrorMessageResourceName = "ErrorCanHasValue";
        }
        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            decimal toCheckAux = (decimal)toCheck;            
            decimal toCompareAux = (decimal)toCompare;

            if (toCheckAux > 0)
            {
                return toCompareAux > 0;
            }

            return true;
        }
    }

}
