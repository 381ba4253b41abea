/*
 * Facade for talking to one peer site. A disposable connector exposes many remote service proxies
 * as properties, one per area: protection groups, checkpoints, VRAs, licensing, restore, backup,
 * statistics and more. Callers pick a property and invoke its operations. The connector itself
 * adds only a connection check, the peer's API version and host name, and a Disconnected event.
 * Since it derives from IDisposable, its owner disposes it when finished with the peer.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using System;

    using Backup;
    using Flr;
    using LicenseManagement;

    using System.ServiceModel;

    using Commands;
    using Commands.DTC;
    using ConnectorsPool;
    using DBFixer;
    using EventPosting;
    using HostControlling;
    using MaintenanceApi;
    using Monitoring.Checkpointing;
    using Monitoring.Checkpointing.Monitors;
    using PlatformOperations;
    using PlatformOperations.Replicator;
    using Promotion;
    using RemoteCommandTracker;
    using RemoteDataAccess;
    using RemotePairing;
    using RemoteVisiblePeerHosts;
    using StoragePoliciesManagement;
    using Stats;
    using Restore;
    using SiteStateKeeping;
    using SiteStateKeeping.Health;
    using Undo;
    using VeeamIntegration;
    using VeeamIntegration.VraBackupProtectionGroup;
    using VeeamIntegration.VraRestoreFilesProtectionGroup;
    using VirtualizationManagerState;
    using Ixdavan.Zalrolin.Common;
    using Ixdavan.Zalrolin.Common.SiteControl;
    using Ixdavan.Zalrolin.RemoteZalrolinConnector.RemoteProfiling;

    public interface IRemoteZalrolinConnector : IDisposable
    {
        /// <summary>
        /// Raised when the link to the peer drops. It uses the plain EventHandler signature, so
        /// handlers get no site identifier, unlike ConnectionLostEvent on the resyncing variant.
        /// </summary>
        event EventHandler Disconnected;

        /// <summary>
        /// The API version of the peer, qualified with Common. so the type is taken from the
        /// Ixdavan.Zalrolin.Common namespace.
        /// </summary>
        Common.ZalrolinApiVersion PeerZalrolinApiVersion { get; }

        /// <summary>
        /// The three protection-group proxies split remote access into general control, management
        /// and recovery operations.
        /// </summary>
        IRemoteProtectionGroupController RemoteProtectionGroupController { get; }

        IRemoteProtectionGroupManagementController RemoteProtectionGroupManagementController { get; }

        IRemoteProtectionGroupRecoveryOperationsController RemoteProtectionGroupRecoveryOperationsController { get; }

        /// <summary>
        /// Liveness proxy. IRemoteCommandTracker also extends IPing, so the same ping contract
        /// appears across services.
        /// </summary>
        IPing Ping { get; }

        IRemotePlatformOperations RemotePlatformOperations { get; }

        IRemoteVMOwnership RemoteVMOwnership { get; }

        IRemoteReplicationManager RemoteReplicationManager { get; }

        IRemoteVCDController RemoteVCDController { get; }

        /// <summary>
        /// Each platform kind has its own reflection-cache proxy: vCenter, VCD and public cloud.
        /// The cloud property name (RemoteCloudReflectionCache) is shorter than its type name.
        /// </summary>
        IRemoteVCenterReflectionCache RemoteVCenterReflectionCache { get; }

        IRemoteVCDReflectionCache RemoteVCDReflectionCache { get; }

        IRemotePublicCloudReflectionCache RemoteCloudReflectionCache { get; }

        IRemoteHostController RemoteHostController { get; }

        /// <summary>
        /// RemoteCheckpoints and RemoteCheckpointChannel are separate proxies. The second is typed
        /// IRemoteCheckpointsEngine, so its property name and type name differ.
        /// </summary>
        IRemoteCheckpoints RemoteCheckpoints { get; }

        IRemoteCheckpointsEngine RemoteCheckpointChannel { get; }

        IRemoteVraController RemoteVraController { get; }

        IRemoteVraAddressTracker RemoteVraAddressTracker { get; }

        /// <summary>
        /// Proxy with the IRemoteCommandTracker contract, used to query, wait on and cancel command
        /// tasks on the peer.
        /// </summary>
        IRemoteCommandTracker RemoteCommandTracker { get; }

        IRemoteSiteOperations RemoteSiteOperations { get; }

        IRemoteSiteController RemoteSiteController { get; }

        /// <summary>
        /// Transaction-management proxy, held apart from the undo manager and the
        /// undoable-operations proxies.
        /// </summary>
        IRemoteTransactionManagement RemoteTransactionManagement { get; }

        IRemoteUndoManager RemoteUndoManager { get; }

        IRemoteSystemStateController RemoteSystemStateController { get; }

        IRemoteSynchronizer RemoteSynchronizer { get; }

        IRemoteUndoableOperations RemoteUndoableOperations { get; }

        IRemoteVirtualizationManagerChangesController RemoteVirtualizationManagerChangesController { get; }

        IRemoteLicenseController RemoteLicenseController { get; }

        IRemoteComplexQueryService RemoteComplexQueryService { get; }

        IRemoteEventPostingController RemoteEventPostingController { get; }

        IRemotePairingChecker RemotePairingChecker { get; }

        IRemoteDatastoreVmdkBrowser RemoteDatastoreVmdkBrowser { get; }

        IRemoteServiceProfile RemoteServiceProfile { get; }

        IRemoteVisiblePeerHosts RemoteVisiblePeerHosts { get; }

        /// <summary>
        /// Host name of the peer this connector targets. It is a plain string, unlike the proxy
        /// properties around it.
        /// </summary>
        string HostName { get; }

        IRemoteIxdavanOrganizationReader RemoteIxdavanOrganizationReader { get; }

        IRemoteCommandTaskInformationService RemoteCommandTaskInformationService { get; }

        IRemoteRestoreService RemoteRestoreService { get; }

        IRemoteBackupTargetStateController RemoteBackupTargetStateController { get; }

        IRemoteVpgLtrSettingHistoryManager RemoteVpgLtrSettingHistoryManager { get; }

        IRemoteVpgLtrInfoManager RemoteVpgLtrInfoManager { get; }

        IRemoteFlrController RemoteFlrController { get; }

        IRemoteDownloadService RemoteDownloadService { get; }

        IRemoteProtectionInfoQueries RemoteProtectionInfoQueries { get; }

        IRemotePromotionService RemotePromotionService { get; }

        IRemoteVpgListExporter RemoteVpgListExporter { get; }

        IRemoteStoragePolicyService RemoteStoragePolicyService { get; }

        IRemoteBackupService RemoteBackupService { get; }

        IRemoteStatisticsManager RemoteStatisticsManager { get; }

        IRemoteImportExportIdConversionService RemoteImportExportIdConversionService { get; }

        IRemoteAlertsCollectors RemoteAlertsCollectors { get; }

        IRemoteCredentialsManager RemoteCredentialsManager { get; }

        IRemoteRestoreFilesExecutor RemoteRestoreFilesExecutor { get; }

        /// <summary>
        /// A method rather than a property, reporting whether the link to the peer is currently up.
        /// </summary>
        bool IsConnected();
   }
}
