/*
 * Validates an identity number by running the NIF, CIF and NIE validators and accepting the value
 * if any of them succeeds. First it reads flags from the validated object by reflection: a false
 * "Residente" property or a true "IsTipoDocumentoOtros" property skips the check. AllowEmpty
 * decides whether an empty value passes or fails.
 */
namespace Ralrolio.Core.Infraestructure.Validation.DataAnnotations.Identification
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.Generic;
    using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
    using System.Reflection;

    public class NifCifValidatorAttribute : ValidationAttribute
    {
        /// <summary>
        /// IsRightValidator is not consulted here; each validator's checksum runs on every value.
        /// </summary>
        private IList<IdentificationValidator> validators = new List<IdentificationValidator>()
        {
            new NifIdentificationValidator(),
            new CifIdentificationValidator(),
            new NieIdentificationValidator()
        };

        public NifCifValidatorAttribute() { }
        /// <summary>
        /// Sets AllowEmpty; ErrorMessageToAppend stays null and interpolates as empty text.
        /// </summary>
        public NifCifValidatorAttribute(bool allowEmpty, bool tipoDocumentoIsNifCifNie = true)
        {
            this.AllowEmpty = allowEmpty;

        }


        public NifCifValidatorAttribute(string errorMessageToAppend)
        {
            ErrorMessageToAppend = errorMessageToAppend;

        }
        private bool AllowEmpty { get; set; }

        private string ErrorMessageToAppend { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            #region IsNacional

            object instance = validationContext.ObjectInstance;

            Type type = instance.GetType();

            if (type != null)
            {
                var propertyInfo = type.GetProperty("Residente");

                if (propertyInfo != null)
                {
                    var proValue = propertyInfo.GetValue(instance);

                    // Convert.ToBoolean turns a null property value into false, so a null
                    // Residente also skips validation.
                    if (!Convert.ToBoolean(proValue))
                    {
                        return ValidationResult.Success;
                    }
                }
            }

            // Empty means null or a value whose ToString is empty; the failure names the
            // translated member.
            if (!this.AllowEmpty && (value == null || string.IsNullOrEmpty(value.ToString())))
            {
                return new ValidationResult(this.BuildErrorMessage("NifCifEmpty", validationContext.MemberName));
            }

            if (this.AllowEmpty && (value == null || string.IsNullOrEmpty(value.ToString())))
            {
                return ValidationResult.Success;
            }

            if (type != null)
            {
                var propertyInfo = type.GetProperty("IsTipoDocumentoOtros");

                if (propertyInfo != null)
                {

                    var proValue = propertyInfo.GetValue(instance);

                    if (Convert.ToBoolean(proValue))
                    {
                        return ValidationResult.Success;
                    }
                }
            }

            #endregion

            var result = ValidationResult.Success;
            var findsNifCifNie = false;
            // result becomes a failure if any validator rejects the value, while findsNifCifNie
            // records whether any accepted it. A valid CIF therefore passes even though the NIF
            // and NIE checks reject it.
            foreach (var validator in this.validators)
            {
                var validateResult = validator.ValidateIdentification(value.ToString());
                if (validateResult != ValidationResult.Success)
                {
                    result = new ValidationResult(this.BuildErrorMessage("NifCifInvalid"), new string[] { validationContext.MemberName });
                }
                else
                {
                    findsNifCifNie = true;
                }
            }
            
            if (findsNifCifNie || result == ValidationResult.Success)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(result.ErrorMessage, new string[] { validationContext.MemberName });
        }

        /// <summary>
        /// Both overloads join a translated resource key and extra text with ". ". The second uses
        /// ErrorMessageToAppend, which only the string constructor sets.
        /// </summary>
        private string BuildErrorMessage(string error, string memberName)
        {
            return $"{ResourceProviderFactory.TranslateLabel(error)}. {ResourceProviderFactory.TranslateLabel(memberName)}";
        }
        private string BuildErrorMessage(string error)
        {
            return $"{ResourceProviderFactory.TranslateLabel(error)}. {this.ErrorMessageToAppend}";
        }
    }
}
