/*
 * Base for entities stored in a platform reflection. Each entity holds an identifier, a parent
 * identifier that can change, a state, a creation time and a last error, and derives a symbol from
 * its runtime type name and ID. Subclasses supply copying, the IDs of their dependents,
 * association with another entity, and Reset, which the controller calls on every entity before it
 * associates them again.
 */
using System;
using Ixdavan.Common;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public abstract class PlatformEntity<TIdentifier> : IPlatformEntity<TIdentifier> where TIdentifier : IIdentifier
    {
        public string Symbol { get;}
        public IIdentifier ID { get; }
        public IIdentifier ParentID { get; set; }
        public DateTime TimeStamp { get; }

        public PlatformEntityState State { get; }
        public IPlatformEntityError LastError { get; set; }
        /// <summary>
        /// The cast succeeds because the constructor only accepts a TIdentifier for ID, even though
        /// ID is exposed as IIdentifier.
        /// </summary>
        public TIdentifier GetIdentifier() => ((TIdentifier)ID);

        protected PlatformEntity(TIdentifier id, IIdentifier parentID,
                PlatformEntityState state, DateTime? timeStamp = null, IPlatformEntityError lastError = null)
        {
            ID = id;
            ParentID = parentID;
            // The symbol uses the concrete subclass name: a subclass VmEntity with ID 42 gives
            // "VmEntity@42". The controller logs this symbol on Add.
            Symbol = $"{GetType().Name}@{ID}";
            // When no time stamp is supplied, local time at construction is used.
            TimeStamp = timeStamp ?? DateTime.Now;
            State = state;
            LastError = lastError;
        }

        public abstract object GetReflectionObj();

        public override string ToString()
        {
            return $"[{GetType().Name}, id={ID}, state={State}, timestamp={TimeStamp:yyMMddHHmmss}]";
        }

        public abstract IPlatformEntity Copy(IIdentifier overrideParentID = null,
            IPlatformEntityError overrideLastError = null);

        public abstract IIdentifier[] GetDependents();
        public abstract void Associate(IPlatformEntity entity);

        public abstract void Reset();
    }
}
