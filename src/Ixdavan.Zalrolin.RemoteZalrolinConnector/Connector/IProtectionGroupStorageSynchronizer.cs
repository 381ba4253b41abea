/*
 * Contract for synchronizing per-protection-group storage with a peer through a remote connector,
 * and for reading that storage at a given VpgSyncStage.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using System.Collections.Generic;

    using Ixdavan.Zalrolin.Common.Protection;

    public interface IProtectionGroupStorageSynchronizer
    {
        /// <summary>
        /// Takes two groups of identifiers: groups to sync outright, and groups to sync only upon
        /// equality. It returns a sequence of identifiers, and the implementation defines what that
        /// sequence means.
        /// </summary>
        IEnumerable<ProtectionGroupIdentifier> Synchronize(
            IRemoteZalrolinConnector remoteZalrolinConnector,
            IEnumerable<ProtectionGroupIdentifier> vpgsToSync,
            IEnumerable<ProtectionGroupIdentifier> vpgsToSyncOnlyUponEquality);

        /// <summary>
        /// Narrows vpgsToCheck to the groups that the implementation judges in need of sync.
        /// </summary>
        IEnumerable<ProtectionGroupIdentifier> GetVpgsInNeedOfSync(
            IRemoteZalrolinConnector remoteZalrolinConnector,
            IEnumerable<ProtectionGroupIdentifier> vpgsToCheck);

        /// <summary>
        /// Returns stored protection-group objects keyed by identifier, read for the given stage.
        /// </summary>
        IDictionary<ProtectionGroupIdentifier, IProtectionGroupStorageObject>
            ReadProtectionGroupStorageSafely(VpgSyncStage stage);
    }
}
