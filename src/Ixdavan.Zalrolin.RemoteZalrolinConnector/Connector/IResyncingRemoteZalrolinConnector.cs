/*
 * Extends the plain peer connector with connection setup, resynchronization and compatibility
 * checks. A caller connects with host, port and credentials, and registers a general-data
 * synchronizer and a VPG storage synchronizer. It can then force a full or single-VPG sync, mark a
 * VPG unsynced, and ask which VPGs still need syncing. The interface also inherits the
 * negotiator's handshake state. Its events for a lost or a synchronized connection carry the
 * peer's SiteIdentifier.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using System.Collections.Generic;

    using Ixdavan.Zalrolin.Common;
    using Ixdavan.Zalrolin.Common.Protection;
    using Ixdavan.Zalrolin.Common.SiteControl;
    using Ixdavan.Zalrolin.Common.Validations;

    public interface IResyncingRemoteZalrolinConnector : IRemoteZalrolinConnector, IRemoteZalrolinSyncNegotiator
    {
        /// <summary>
        /// onPairCommand tells the connector whether this connect comes from a pair command.
        /// </summary>
        void Connect(string hostname, int port, PeerCredentials peerCredentials, bool onPairCommand);

        void RegisterGeneralDataSynchronizer(IDataSynchronizer dataSynchronizer);

        void RegisterVpgStorageSynchronizer(IProtectionGroupStorageSynchronizer storageSynchronizer);

        /// <summary>
        /// Returns the storage synchronizer, the counterpart of RegisterVpgStorageSynchronizer.
        /// </summary>
        IProtectionGroupStorageSynchronizer GetProtectionGroupStorageSynchronizer();

        bool IsConnectionInitialized();

        bool IsAuthenticationFailure();

        void ForceSynchronization();

        /// <summary>
        /// Overload limited to one protection group. MarkAsUnsynced flags a group without forcing a
        /// sync.
        /// </summary>
        void ForceSynchronization(ProtectionGroupIdentifier protectionGroupIdentifier);

        void MarkAsUnsynced(ProtectionGroupIdentifier protectionGroupIdentifier);

        event HandleZalrolinConnectionLostDelegate ConnectionLostEvent;

        event HandleZalrolinOnConnectionSyncronizedDelegate ConnectionSynchronizedEvent;

        bool AreBothSitesConnected(ProtectionGroupIdentifier protectionGroupIdentifier);

        string PeerSiteName { get; }

        IxdavanVersion PeerIxdavanVersion { get; }

        bool IsPeerCompatible { get; }

        /// <summary>
        /// IsConnectedAndFullSyncNeeded combines two conditions in one name; IsFullySynced and
        /// GetUnsyncedVpgs report the sync state itself.
        /// </summary>
        bool IsConnectedAndFullSyncNeeded { get; }

        bool IsVpgSyncNeeded(ProtectionGroupIdentifier protectionGroupIdentifier);

        IEnumerable<ProtectionGroupIdentifier> GetUnsyncedVpgs();

        bool IsFullySynced { get; }

        /// <summary>
        /// The full validation result for the peer connection, alongside the boolean
        /// IsPeerCompatible.
        /// </summary>
        ZalrolinPeerConnectionValidationResult CompatibilityValidationResult { get; }

        /// <summary>
        /// A host controller set aside for log collection, separate from the inherited
        /// RemoteHostController property.
        /// </summary>
        IRemoteHostController GetRemoteHostControllerForLogCollection();
    }
}
