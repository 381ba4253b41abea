/*
 * Exposes the state of the sync handshake with a peer. It holds three nullable flags: whether sync
 * was signaled to start, whether general data sync is required, and whether that sync succeeded.
 * It also gives the VPG sets at three steps: tentative, ready, and finished successfully.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using System.Collections.Generic;

    using Ixdavan.Zalrolin.Common.Protection;

    public interface IRemoteZalrolinSyncNegotiator
    {
        /// <summary>
        /// Nullable, so each flag has a third value, null, besides true and false.
        /// </summary>
        bool? SignaledSynchronizationToStart { get; }

        bool? IsGeneralDataSyncRequired { get; }

        bool? HasGeneralDataSyncSucceeded { get; }

        /// <summary>
        /// Each VPG getter returns a collection of protection-group identifiers for one step of the
        /// handshake.
        /// </summary>
        ICollection<ProtectionGroupIdentifier> GetTentativeVpgsToSync();

        ICollection<ProtectionGroupIdentifier> GetVpgsReadyToSync();

        ICollection<ProtectionGroupIdentifier> GetsVpgsThatFinishedSyncSucceesfully();
    }
}
