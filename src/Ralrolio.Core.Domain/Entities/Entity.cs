using System;

namespace Ralrolio.Core.Domain.Entities
{
    /// <summary>
    /// Base class for the entities of the domain with an int identifier
    /// </summary>
    [Serializable]
    public abstract class Entity : EntityWithTypedId<int>
    {
    }
}
