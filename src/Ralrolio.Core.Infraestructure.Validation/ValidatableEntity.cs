using System;
using Ralrolio.Core.Domain.Entities;


namespace Ralrolio.Core.Infraestructure.Validation
{
    /// <summary>
    /// Clase para la implementación del patrón Notification considerando las
    /// abstracciones realizadas sobre las entidades en el paquete Domain
    /// </summary>           
    /// <typeparam name="T">Tipo del identificador de la clase</typeparam>
    public abstract class ValidatableEntityWithTypeId<T> : EntityWithTypedId<T>
    {
        /// <summary>
        /// Validate() runs the default rules. Validate(ruleSet) adds the named set, as "Alta" adds
        /// the e-mail check in the tests.
        /// </summary>
        public abstract InternalValidationResult Validate();
        public abstract InternalValidationResult Validate(string ruleSet);
    }
    /// <summary>
    /// The same contract for entities built on Entity with an int Id.
    /// </summary>
    [Serializable]
    public abstract class ValidatableEntity : Entity
    {
        public abstract InternalValidationResult Validate();
        public abstract InternalValidationResult Validate(string ruleSet);

    }
}
