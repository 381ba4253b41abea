/*
 * Defines a platform entity: a node in a reflection tree with a symbol, its own and parent
 * identifiers, a collection state and a last error, plus a timestamp and dependency links from its
 * base interfaces. Copy can replace the parent and error in the duplicate it returns. The generic
 * form adds a typed identifier accessor.
 */
using Ixdavan.Common;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public enum PlatformEntityState
    {
        Collected,
        CopiedFromLast,
        Empty
    }

    public interface IPlatformEntity : IPlatformRevision, IPlatformEntityDependency
    {
        string Symbol { get; }
        IIdentifier ID { get; }
        IIdentifier ParentID { get; }
        PlatformEntityState State { get; }
        IPlatformEntityError LastError { get; set; }
        object GetReflectionObj();
        IPlatformEntity Copy(IIdentifier overrideParentID = null, IPlatformEntityError overrideLastError = null);
    }

    public interface IPlatformEntity<out TIdentifier> : IPlatformEntity
        where TIdentifier : IIdentifier
    {
        TIdentifier GetIdentifier();
    }
}
