using System;
using System.ComponentModel.DataAnnotations;
using Core.Infraestructure.Validation.DataAnnotations;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    public class LessThan : ComparableAttribute
    {

        /// <summary>
        /// Checks that the value of the property is less than the value
        /// of the property to compare.
        /// Both values should have the same type.
        /// </summary>
        public LessThan(String propertyName)
            : base(propertyName)
        {
            // The message comes from a resource name, not inline text.
            ErrorMessageResourceName = "LessThanErrorMessage";
        }

        /// <summary>
        /// Performs the logic for comparing a value
        /// less than the other determined value
        /// </summary>
        /// <param name="toCheck">Value to be compared</param>
        /// <param name="toCompare">Value that serves as a reference to the comparison</param>
        /// <returns></returns>
        protected override bool Compare(IComparable toCheck, object toCompare)
        {
            // Two DateTime values are compared with the < operator. Any other pair goes to
            // IComparable.CompareTo, which for framework types throws ArgumentException when
            // toCompare is a different type.
            var checkDate = toCheck as DateTime?;
            var compareDate = toCompare as DateTime?;
            if (checkDate.HasValue && compareDate.HasValue )
            {
                return checkDate.Value < compareDate.Value;
            }
            else
            {
                // The check is strict: equal values fail it.
                return ((toCheck.CompareTo(toCompare) < 0));
            }
        }
    }
}
