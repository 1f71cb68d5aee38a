using System.ComponentModel.DataAnnotations;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// Requires a value strictly above 0. Null passes.
    /// </summary>
    public class PositiveNonZero : ValidationAttribute
    {
        /// <summary>
        /// Creates a new <see cref="PositiveNonZero" />.
        /// </summary>
        public PositiveNonZero()
        {
        }

        /// <summary>
        /// Determines whether the specific value is valid.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if specified value is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValid(object value)
        {
            if (value == null)
                return true;
            // decimal, int and double are compared directly. Any other value goes through its
            // text, so "2" passes while "0" and "uno" fail without throwing. Parsing follows the
            // current culture.
            if (value is decimal) 
                return ((decimal)value > 0);
            else if(value is int)
                return ((int)value > 0);
            else if (value is double)
                return ((double)value > 0);
            else
                //en caso de que venga un tipo string
                return (double.TryParse(value.ToString(), out double number) && number > 0);
        }
     }
}
