/*
 * Applies MaxLengthAttribute to IList values by first copying the items into an object array, so
 * the base check sees an array whose length equals the list count. Other values go to the base
 * unchanged.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations
{
    using System.Collections;
    using System.ComponentModel.DataAnnotations;

    public class ListMaxLength : MaxLengthAttribute
    {
        public ListMaxLength(int length)
            : base(length)
        {
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            IList list = value as IList;
            if (list == null)
                return base.IsValid(value, validationContext);

            var array = new object[list.Count];
            for (int index = 0; index < list.Count; index++)
            {
                array[index] = list[index];
            }

            return base.IsValid(array, validationContext);
        }
    }
}
