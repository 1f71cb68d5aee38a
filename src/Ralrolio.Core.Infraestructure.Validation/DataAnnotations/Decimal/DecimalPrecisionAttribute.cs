/*
 * Marker attribute carrying a precision and scale for one property, at most once and not
 * inherited; it holds no validation logic of its own.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class DecimalPrecisionAttribute : Attribute
    {
        public DecimalPrecisionAttribute(byte precision, byte scale)
        {
            this.Precision = precision;
            this.Scale = scale;
        }

        public byte Precision { get; set; }

        public byte Scale { get; set; }
    }
}
