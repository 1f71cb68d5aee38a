/*
 * Resolves a dotted property path such as "Address.City" on an instance by reflection, so the
 * RequiredIf attributes can read the property their rule depends on. Each segment is looked up on
 * the current type, which advances only after reading a class-typed property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;


namespace Core.Infraestructure.Validation.DataAnnotations
{
    /// <summary>
    /// This clas contains auxiliar methods to the validation attributes
    /// </summary>
    internal static class ValidationAttributeHelper
    {
        #region Class methods

        public static object GetPropertyValueFromInstance(string propertyName, object instance, Type objectType)
        {
            if (String.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");
            // Empty segments are dropped, so "A..B" walks A then B.
            string[] splitSubProperties = propertyName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            PropertyInfo property = null;
            object propertyValueResult = instance;
            foreach (var subProperty in splitSubProperties)
            {
                if (propertyValueResult == null)
                    break;
                property = objectType.GetProperty(subProperty);
                // An unknown segment is skipped, leaving the current value and type unchanged.
                if (property == null)
                    continue;
                if (property.PropertyType.IsClass && property.PropertyType.GetProperties().Any())
                {
                    try
                    {
                        // A TargetException keeps the previous value, but the type below still
                        // advances.
                        propertyValueResult = property.GetValue(propertyValueResult);
                    }
                    catch (TargetException)
                    {
                    }
                    objectType = property.PropertyType;
                }
                else
                {
                    propertyValueResult = property.GetValue(propertyValueResult);
                }
            }
            // Null when no segment matched, the instance was null, or a read gave null.
            if (property == null || propertyValueResult == null)
                return null;

            return propertyValueResult;
        }

        #endregion
    }
}
