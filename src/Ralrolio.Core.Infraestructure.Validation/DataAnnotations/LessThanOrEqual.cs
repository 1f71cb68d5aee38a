using System;
using System.ComponentModel.DataAnnotations;
using Core.Infraestructure.Validation.DataAnnotations;

namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// Checks that the value of the property is less than or equal to the value
    /// of the property to compare.
    /// Both values should have the same type.
    /// </summary>    
    public class LessThanOrEqual : ComparableAttribute
    {
        private bool _valueAbsolut = false;

        private bool ValueAbsolut
        {
            get { return _valueAbsolut; }
            set { _valueAbsolut = value; }
        }
        /// <summary>
        /// With valueAbsolut set, decimal and int values are compared by magnitude. So -10 passes
        /// against a bound of 10 or -10, and -11 fails.
        /// </summary>
        public LessThanOrEqual(string propertyName, bool valueAbsolut = false)
        : base(propertyName)
        {
            ErrorMessageResourceName = "LessThanOrEqualErrorMessage";
            ValueAbsolut = valueAbsolut;
        }

        /// <summary>
        /// Performs the logic for comparing a value less than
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
                    // Only the day counts, so a time later on the same day as the bound still
                    // passes.
                    DateTime toCheckDate = new DateTime(checkDate.Value.Year, checkDate.Value.Month, checkDate.Value.Day);
                    DateTime toCompareDate = new DateTime(compareDate.Value.Year, compareDate.Value.Month, compareDate.Value.Day);
                    return toCheckDate <= toCompareDate;
                }
                else
                {
                    // A date checked against a null bound or one that is not a date passes.
                    return true;
                }
            }
            else if (toCheck.GetType() == typeof(decimal))
            {
                decimal toCheckDecimal = (decimal)toCheck;
                // toCompare must hold a decimal as well. The unboxing cast throws on null or on
                // any other type.
                decimal toCompareDecimal = (decimal)toCompare;
                if (ValueAbsolut)
                {
                    toCheckDecimal = Math.Abs(toCheckDecimal);
                    toCompareDecimal = Math.Abs(toCompareDecimal);
                }
                return toCheckDecimal <=  toCompareDecimal;
            }
            else if (toCheck.GetType() == typeof(Int32))
            {
                int toCheckInt = (int)toCheck;
                // toCompare must hold an int, and a null bound throws here.
                int toCompareInt = (int)toCompare;
                if (ValueAbsolut)
                {
                    // Math.Abs throws OverflowException for int.MinValue.
                    toCheckInt = Math.Abs(toCheckInt);
                    toCompareInt = Math.Abs(toCompareInt);
                }
                return toCheckInt <= toCompareInt; 
            }
            else
            return true;

        }
    }
}
