/*
 * Accepts a semicolon-separated list of e-mail addresses. Null or whitespace text passes;
 * otherwise every non-empty piece must pass EmailAddressAttribute.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using System.Linq;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class MultipleMailValidation : DataTypeAttribute
    {
        private readonly EmailAddressAttribute _emailAddressAttribute = new EmailAddressAttribute();

        public MultipleMailValidation()
            : base(DataType.EmailAddress)
        {
        }

        public override bool IsValid(object value)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(value)))
                return true;
            var emailStringValues = Convert.ToString(value);
            var emailValues = emailStringValues.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            return emailValues.All(t => _emailAddressAttribute.IsValid(t));
        }
    }
}
