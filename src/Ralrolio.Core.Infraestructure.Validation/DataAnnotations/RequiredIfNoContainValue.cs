/*
 * Fails when the value and the other property's value are both decimal zero, or when neither is a
 * decimal; any other pair passes, so 0 with 5 passes and 0 with 0 fails. A null value never
 * reaches Compare because the base lets it pass.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System.ComponentModel.DataAnnotations;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

    public class RequiredIfNoContainValue : ComparableAttribute
    {
        public RequiredIfNoContainValue(string propertyName)
            : base(propertyName)
        {
            this.ErrorMessageResourceName = "BaseRetencionOValoracionObligatorio";
        }

        protected override bool Compare(System.IComparable toCheck, object toCompare)
        {
            decimal? toCheckAux = toCheck as decimal?;
            decimal? toCompareAux = toCompare as decimal?;

            if ((toCheckAux.HasValue && toCheckAux.Value == 0 && toCompareAux.HasValue && toCompareAux.Value == 0) || (!toCheckAux.HasValue && !toCompareAux.HasValue))
            {
                return false;
            }

            return true;
        }
    }
}
