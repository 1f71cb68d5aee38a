using System;
using System.Collections.Generic;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using System.Linq.Expressions;

namespace Ralrolio.Core.Infraestructure.Validation
{
    /// <summary>
    /// Class for extending the FluentValidation Validators
    /// </summary>
    public static class DefaultValidators
    {
        /// <summary>
        /// Validation method for the default specific validators,
        /// takes an aditional set of rules should be passed to be validated
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="validator"></param>
        /// <param name="instance"></param>
        /// <param name="propertyExpressions"></param>
        /// <returns></returns>
        public static InternalValidationResult Validate<T>(this IValidator<T> validator, T instance, params Expression<Func<T, object>>[] propertyExpressions)
        {
            // Only the rules for the listed properties run. For example, c => c.Nombre checks just
            // Nombre.
            return DefaultValidatorExtensions.Validate(validator, instance, propertyExpressions).FromFluentValidationResult();
        }
        
        /// <summary>
        /// Validation method for the default specific validators,
        /// takes an aditional set of rules should be passed to be validated
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="validator"></param>
        /// <param name="instance"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static InternalValidationResult Validate<T>(this IValidator<T> validator, T instance, params string[] properties)
        {
            return DefaultValidatorExtensions.Validate(validator, instance, properties).FromFluentValidationResult();
        }
        /// <summary>
        /// Validation method for the default specific validators,
        /// takes a an arbitrary rule set to be validated
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="validator"></param>
        /// <param name="instance"></param>
        /// <param name="selector"></param>
        /// <param name="ruleSet"></param>
        /// <returns></returns>
        public static InternalValidationResult Validate<T>(this IValidator<T> validator, T instance, IValidatorSelector selector = null, string ruleSet = null)
        {
            // A named rule set always runs together with Default, so "Alta" becomes "Default,Alta"
            // and the plain rules still apply. A name already starting with "Default," is kept. A
            // null or empty name is kept too.
            if (!string.IsNullOrEmpty(ruleSet) && !ruleSet.StartsWith("Default,"))
            {
                ruleSet = "Default," + ruleSet;
            }

            return DefaultValidatorExtensions.Validate(validator, instance, selector, ruleSet).FromFluentValidationResult();
        }
        /// <summary>
        /// Copies the property name, message and attempted value of each failure in order. An empty
        /// Errors list gives a result with no failures.
        /// </summary>
        public static InternalValidationResult FromFluentValidationResult(this ValidationResult validationResult)
        {
            List<InternalValidationFailure> failures = new List<InternalValidationFailure>();

            foreach (ValidationFailure failure in validationResult.Errors)
            {
                failures.Add(new InternalValidationFailure(failure.PropertyName, failure.ErrorMessage, failure.AttemptedValue));
            }
            return new InternalValidationResult(failures);
        }
    }

    /// <summary>
    /// Abstract class for inheriting the validation processes for an entity
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class InternalAbstractValidator<T> : AbstractValidator<T>, Interfaces.IValidator<T>
    {
        public T Instance { get; set; }
        /// <summary>
        /// Instance is set before the rules run, so they can read it. It keeps the last validated
        /// object until the next call.
        /// </summary>
        public InternalValidationResult Validate(T instance)
        {
            this.Instance = instance;
            return DefaultValidators.FromFluentValidationResult(base.Validate(instance));
        }
    }
}
