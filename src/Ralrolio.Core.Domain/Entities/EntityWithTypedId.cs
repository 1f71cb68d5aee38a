using System;

namespace Ralrolio.Core.Domain.Entities
{
    /// <summary>
    /// Base class for the entities of the domain
    /// </summary>
    /// <typeparam name="T">Tipo del identificador de la clase</typeparam>
    [Serializable]
    public abstract class EntityWithTypedId<T>
    {
        /// <summary>
        /// Identifier of the entity
        /// </summary>
        public T Id { get; set; }
    }
}
