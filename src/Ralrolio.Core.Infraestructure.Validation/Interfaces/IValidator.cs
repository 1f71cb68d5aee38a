namespace Ralrolio.Core.Infraestructure.Validation.Interfaces
{
    /// <summary>
    /// Contract for validators that return an <see cref="InternalValidationResult"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal interface IValidator<T>
    {
        /// <summary>
        /// Returns the project's own result type, not FluentValidation's ValidationResult.
        /// </summary>
        InternalValidationResult Validate(T instance);
    }
}
