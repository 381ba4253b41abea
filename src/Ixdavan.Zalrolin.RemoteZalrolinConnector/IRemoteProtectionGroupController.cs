using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.Protection.Runbooks;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.Validations;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.FailoverTest;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{


    /// <summary>
    /// Interface for remote operations on the VPG - used by the ZALROLIN to control protection and initialization
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteProtectionGroupController : IPing
    {
        #region Public Methods
        /// <summary>
        /// Create - synchronously
        /// </summary>
        /// <param name="context">The protection group initialization context.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(ProtectionGroupArgumentException))]
        ProtectionGroupManagementSettings CreateDefaultProtectionGroupManagementSettings(ProtectionGroupInitilizerContext context);

        /// <summary>
        /// Creates the protection group with ZORG settings management settings.
        /// </summary>
        /// <param name="managementSettings">The management settings.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(SettingsValidationException))]
        CommandTaskIdentifier CreateProtectionGroup(ProtectionGroupManagementSettings managementSettings, SiteIdentifier siteIdentifier);

        /// <summary>
        /// Creates the group the way CreateProtectionGroup does, but first checks the settings
        /// against the organization settings. It can fail with VPGOutOfZorgException, which
        /// CreateProtectionGroup never declares. A caller that catches faults has to handle that
        /// extra contract when it switches between the two methods.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(VPGOutOfZorgException))]
        [FaultContract(typeof(SettingsValidationException))]
        CommandTaskIdentifier CreateProtectionGroupWithZorgValidation(ProtectionGroupManagementSettings managementSettings, SiteIdentifier siteIdentifier);

        /// <summary>
        /// remove protection group - will occur asynchronously
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Updates the VPG asynchronously.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(SettingsValidationException))]
        [FaultContract(typeof(VPGOutOfZorgException))]
        CommandTaskIdentifier UpdateProtectionGroup(ProtectionGroupIdentifier identifier, ProtectionGroupManagementSettings managementSettings, ProtectionGroupUpdateFlags flags);

        /// <summary>
        /// Updates the protection group after;
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="managementSettings">The management settings.</param>
        /// <param name="flags">The flags.</param>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UpdateProtectionGroupAfterRecovery(ProtectionGroupIdentifier identifier, ProtectionGroupManagementSettings managementSettings, ProtectionGroupUpdateFlags flags);

        /// <summary>
        /// Exports the protection group management settings.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ProtectionGroupManagementSettings ExportProtectionGroupManagementSettings(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Starts the restore test.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier FailOverTest(ProtectionGroupIdentifier identifier, CheckpointIdentifier checkpoint, bool isContinueOnPreScriptFailure, List<VMIdentifier> vms = null);

        /// <summary>
        /// Stops the restore test.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="testResult">The test result.</param>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier StopFailOverTest(ProtectionGroupIdentifier identifier, FailoverTestResult testResult);

        /// <summary>
        /// Gets the Failover Test clone vm.
        /// this is an online call because the recon process is async, 
        /// so the task has to come after the recon command is completed.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VMIdentifier GetFailoverTestVM(ProtectionGroupIdentifier identifier, VMIdentifier protectedVM);

        /// <summary>
        /// Gets the latest checkpoint.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Checkpoint GetLatestCheckpoint(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// bCheckpointsExist.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool bCheckpointsExist(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Insert a tagged checkpoint; 
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="tag">Tag that will appear on the checkpoint.</param>
        /// <param name="visible">Whether the checkpoint appears in the UI.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier InsertTaggedCheckpoint(ProtectionGroupIdentifier identifier, string tag, bool visible);

        /// <summary>
        /// Gets the current checkpoint identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CheckpointIdentifier GetCurrentCheckpointIdentifier(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Refreshes the VRA ownership ownership. 
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void RefreshVraOwnership(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// clone
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="checkpoint">The checkpoint.</param>
        /// <param name="datastore">The datastore.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier Clone(ProtectionGroupIdentifier identifier, CheckpointIdentifier checkpoint, DatastoreIdentifier datastore, List<VMIdentifier> vms);

        /// <summary>
        /// aborts the clone
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void AbortClone(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Pauses the protection group - a synchronous command.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier PauseProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Resumes the protection group - a synchronous command.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ResumeProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Check if VPG has unprotected VM's
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.CheckIfVpgHasUnProtectedVms")]
        void CheckIfVpgHasUnProtectedVms(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Enter the protected volumes into bitmap mode
        /// </summary>
        /// <param name="identifier">The VPG identifier</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void EnterProtectedVolumesToBitmapMode(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Protects VM - a synchronous call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier ProtectVM(ProtectionGroupIdentifier identifier, VMManagementSettings vmManagementSettings);
                
        /// <summary>
        /// UnprotectVM - a synchronous call to unprotect a VM from a VPG
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UnprotectVM(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// configures the VPG to deal with the volumes that were added
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ConfigureVpgForAddedVolumes(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier, ICollection<DiskLocationParams> volumes);

        /// <summary>
        /// Marks volumes eligible for bitmap sync by moving them from hosts not included in the given dict.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        (HashSet<VMIdentifier> reconfiguredSourceVMs, HashSet<VMIdentifier> reconfiguredTargetVMs) MarkVolumesEligibleBitmapSyncOnMove(ProtectionGroupIdentifier identifier, Dictionary<HostIdentifier, List<VolumeIdentifier>> protectedHostsVolumes);

        /// <summary>
        /// Unprotects volumes of a VM
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UnprotectVolumes(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier,
                                                                  List<DiskLocationParams> volumes);

        /// <summary>
        /// Forces the erroneous status of the given side
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.ForceSetErroneousStatus")]
        CommandTaskIdentifier ForceSetErroneousStatus(ProtectionGroupIdentifier identifier, ProtectionGroupState erronousSide);

        /// <summary>
        /// Forces a new VM to be reconfigured with its most updated details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ForceReconfigurationOfNewVM(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Updates the VM protection status
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.UpdateVMProtectionStatus")]
        void UpdateVMProtectionStatus(ProtectionGroupIdentifier protectionGroupIdentifier,
                                      VMIdentifier vmIdentifier, bool vmIsUnprotected);

        /// <summary>
        /// Updates the list of VMs that have changed hosts
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.UpdateVMsChangedHost")]
        void UpdateVMsChangedHost(ProtectionGroupIdentifier protectionGroupIdentifier,
                                  List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Removes the protection group - forced async command
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ForceRemoveProtectionGroup(ProtectionGroupIdentifier identifier, bool keepTargetDisk);

        /// <summary>
        /// Forces an update of a protection group
        /// </summary>
        /// <param name="identifier">The identifier of the protection group to update.</param>
        /// <param name="managementSettings">The update settings.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(SettingsValidationException))]
        CommandTaskIdentifier ForceUpdateProtectionGroup(ProtectionGroupIdentifier identifier, ProtectionGroupManagementSettings managementSettings);

        /// <summary>
        /// Remove Protection Group Without deleting target disks
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveProtectionGroupKeepTargetDisks(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Remove VM From Protection Group Without Deleting Target Disks
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveVMsFromProtectionGroupKeepTargetDisks(ProtectionGroupIdentifier identifier, ICollection<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Sets the protection group data.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="replicationInfo">The replication info.</param>
        /// <param name="state">The state.</param>
        /// <param name="vms">The vms info.</param>
        /// <param name="testInfo">The test info.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetProtectionGroupData(ProtectionGroupIdentifier identifier, ProtectionGroupReplicationInfo replicationInfo, ProtectionGroupState state, Dictionary<VMIdentifier, VMReplicationInfo> vms, ProtectionGroupTestInfo testInfo);

        /// <summary>
        /// Stores the remote storage object for the group. It returns nothing and declares only
        /// IxdavanException, so it runs to completion within the call and does not create a
        /// command task.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetProtectionGroupStorageObject(ProtectionGroupIdentifier identifier, ProtectionGroupStorageObject remoteProtectionGroupStorageObject);

        /// <summary>
        /// Signals that promotion has ended.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier SignalPromotionEnded(ProtectionGroupIdentifier vpgId);

        /// <summary>
        /// Removes the mirror to the protection group log.
        /// </summary>
        /// <param name="mirror">The mirror.</param>
        /// <param name="protectionGroupIdentifier">The protection group identifier.</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void RemoveMirrorFromLog(MirrorIdentifier mirror, ProtectionGroupIdentifier protectionGroupIdentifier);


        /// <summary>
        /// Gets the last failover test information..
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        FailoverTestInfo GetFailoverTestInfo(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Returns the most recent failover test records for the group, up to numOfTests entries.
        /// The contract does not say what an empty result, or a value of zero or less, means; that
        /// is up to the implementing peer.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<FailoverTestInfo> GetListOfFailoverTestInfo(ProtectionGroupIdentifier identifier, int numOfTests);

        /// <summary>
        /// This query will retrieve the raw results from the VPG log
        /// Use this as a lightweight call
        /// </summary>
        /// <param name="fromStart">Start time</param>
        /// <param name="toStart">End time</param>
        /// <param name="protectionGroupsFilter">protection group id filter</param>
        /// <param name="statuses">Filter to the RecoveyOperation status</param>
        /// <param name="types">types of the recovery operation</param>
        /// <returns>Formatted RecoeryResultItem</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QueryProtectionGroupRecoveryResultsLocally(DateTime fromStart, DateTime toStart,
            List<string> protectionGroupsFilter, List<RecoveryOperationStatus> statuses, List<RecoveryType> types);

        /// <summary>
        /// Takes the same filters as QueryProtectionGroupRecoveryResultsLocally but returns only
        /// the identifiers and their times, not the full items. This keeps the reply small. A
        /// caller can then load the items it needs through QuerySpecificRecoveryResultsLocally.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<KeyValuePair<RecoveryResultIdentifier, DateTime>> QueryVpgRecoveryResultsIdentifiers(DateTime fromStart, DateTime toStart,
            List<string> protectionGroupsFilter, List<RecoveryOperationStatus> statuses, List<RecoveryType> types);

        /// <summary>
        /// Filters only by the time range, with no group, status or type filters. The second
        /// parameter holds the end of the range, as toStart does in the filtered query. Renaming a
        /// parameter does not change the operation name on the wire.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QueryProtectionGroupRecoveryResultsLocallyByTimeOnly(DateTime fromStart, DateTime toStar);

        /// <summary>
        /// Loads full recovery results only for the given identifiers, which usually come from
        /// QueryVpgRecoveryResultsIdentifiers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QuerySpecificRecoveryResultsLocally(ICollection<RecoveryResultIdentifier> recoveryResultIds);
        /// <summary>
        /// Full sync protection group sync
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier InitFullSync(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Retrieve the auto-continue info for move-specific post-operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        MoveAutoContinueInfoInternal GetMoveAutoContinuePostOperationInfo(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// Perform the move as failover without completeion / rollback, underlaying implementation is identical to failover since we assume the move is executed without forcing shutdown.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveBeforeCommit(ProtectionGroupIdentifier identifier, bool forceShutdown, MoveAutoContinueInfoInternal autoContinueInfo, bool isContinueOnPreScriptFailure);

        /// <summary>
        /// Perform the failover without completeion / rollback, underlaying implementation is identical to failback since it allows user to review the VPG before making any actions
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier FailoverBeforeCommit(ProtectionGroupIdentifier identifier, CheckpointIdentifier checkpoint, bool shutdown, bool forceShutdown, MoveAutoContinueInfoInternal autoContinueInfo, bool isContinueOnPreScriptFailure = false, List<VMIdentifier> vms = null);

        /// <summary>
        /// Rollback an incompleted move
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveRollback(ProtectionGroupIdentifier identifier, bool isContinueOnPreScriptFailure);

        /// <summary>
        /// Perform the Move operation
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveCommit(ProtectionGroupIdentifier identifier, ProtectionGroupManagementSettings postMoveSettings, bool isContinueOnPreScriptFailure = false, bool keepSourceVMs = false);


        /// <summary>
        /// Returns a list of validation results without trying to perform the same action
        /// </summary>
        /// <param name="sourceSiteIdentifier">The source site identifier</param>
        /// <param name="doZorgValidations">perform the validations in the context of best practices amongst the peer zorg settings amongst all ZAs</param>
        /// <returns>List of validation tokens</returns>
        [OperationContract(Name = "GetInWizardValidators")]
        [FaultContract(typeof(IxdavanException))]
        List<ErrorValidationToken> GetVpgValidatorsResults(ProtectionGroupIdentifier protectionGroupIdentifier, ProtectionGroupManagementSettings protectionGroupManagementSettings, SiteIdentifier sourceSiteIdentifier, bool doZorgValidations, List<InputValidationToken> inputValidations, bool isReveresSettings, SiteIdentifier protectedSiteIdentifier);

        /// <summary>
        /// GetLastFailoverBeforeCommitInfo
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        RecoveryResultItem GetLastFailoverBeforeCommitInfo(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// Check's if there is enough free cores in the target cluster for all vpgs
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void ValidateHasEnoughCoresUponRecovery(List<ProtectionGroupIdentifier> protectionGroupIdentifiers, RecoveryType recoveryType);
        
        #endregion

    }

}
