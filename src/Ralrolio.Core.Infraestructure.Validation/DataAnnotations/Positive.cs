using System;
using System.ComponentModel.DataAnnotations;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// Specifies that a value type must have a value >= 0.
    /// </summary>
    public class Positive : ValidationAttribute
    {
        /// <summary>
        /// Creates a new <see cref="Positive" />.
        /// </summary>
        public Positive()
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
            if (value != null && Convert.ToDouble(value) < 0)
            {
                return false;
            }
            return true;
        }
    }
}
