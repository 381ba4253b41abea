using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.Validations;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// This interface part of remote interface <see cref="RemoteZalrolinConnector"/>
    /// responsible for protection group management
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteProtectionGroupManagementController : IPing
    {
        /// <summary>
        /// This method creates the default protection group management settings
        /// </summary>
        /// <param name="context">The context for creating the management settings</param>
        /// <returns>Returns an instance of ProtectionGroupManagementSettings</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(ProtectionGroupArgumentException))]
        ProtectionGroupManagementSettings CreateDefaultProtectionGroupManagementSettings(
            ProtectionGroupInitilizerContext context);

        /// <summary>
        /// This method creates a protection group from protection group management settings
        /// </summary>
        /// <param name="managementSettings"></param>
        /// <param name="siteIdentifier"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(SettingsValidationException))]
        CommandTaskIdentifier CreateProtectionGroup(ProtectionGroupManagementSettings managementSettings,
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// This method creates a protection group from protection group management settings
        /// but with out of ZORG validation
        /// </summary>
        /// <param name="managementSettings"></param>
        /// <param name="siteIdentifier"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(VPGOutOfZorgException))]
        [FaultContract(typeof(SettingsValidationException))]
        CommandTaskIdentifier CreateProtectionGroupWithZorgValidation(ProtectionGroupManagementSettings managementSettings,
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// This method starts preforing remove command. Runs on the protected site
        /// </summary>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <param name="identifier"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method returns The protected vpg Validators result <see cref="ErrorValidationToken" />
        /// </summary>
        /// <param name="protectionGroupIdentifier">the id</param>
        /// <param name="protectionGroupManagementSettings">the current settings</param>
        /// <param name="sourceSiteIdentifier">the protected site id</param>
        /// <param name="doZorgValidations">tells us to do zorg validations</param>
        /// <param name="inputValidations">the input validations - in this case should worry about bitmap volumes</param>
        /// <param name="isReveresSettings">tell us if this is part of reverse</param>
        /// <returns></returns>
        [OperationContract(Name = "GetInWizardValidators")]
        [FaultContract(typeof(IxdavanException))]
        List<ErrorValidationToken> GetVpgValidatorsResults(ProtectionGroupIdentifier protectionGroupIdentifier,
            ProtectionGroupManagementSettings protectionGroupManagementSettings,
            SiteIdentifier sourceSiteIdentifier, bool doZorgValidations, List<InputValidationToken> inputValidations,
            bool isReveresSettings, SiteIdentifier protectedSiteIdentifier);

        /// <summary>
        /// This method starts update command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="managementSettings"></param>
        /// <param name="flags"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <exception cref="NotSupportedException">Thrown if update was requested in <see cref="RecoveryMode"/> or ZORG is exceeded</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(SettingsValidationException))]
        [FaultContract(typeof(VPGOutOfZorgException))]
        CommandTaskIdentifier UpdateProtectionGroup(
            ProtectionGroupIdentifier identifier,
            ProtectionGroupManagementSettings managementSettings,
            ProtectionGroupUpdateFlags flags);

        /// <summary>
        /// This method starts update command after recovery or Clone.
        /// It will be called by RRA and should not be called by infrastructures.
        /// This method will update minimum the VRA's settings in case it updates replication
        /// between the local datacenter and the specified datacenters.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="managementSettings"></param>
        /// <param name="flags"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <exception cref="NotSupportedException">Thrown if update was requested in <see cref="RecoveryMode"/> or ZORG is exceeded</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UpdateProtectionGroupAfterRecovery(
            ProtectionGroupIdentifier identifier,
            ProtectionGroupManagementSettings managementSettings,
            ProtectionGroupUpdateFlags flags);

        /// <summary>
        /// This method creates import\export settings
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns an instance of ProtectionGroupManagementSettings</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ProtectionGroupManagementSettings ExportProtectionGroupManagementSettings(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method checks if VPG has un protected VMs and throws exception if any
        /// </summary>
        /// <param name="identifier"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.CheckIfVpgHasUnProtectedVms")]
        void CheckIfVpgHasUnProtectedVms(ProtectionGroupIdentifier identifier);

        #region VM management

        /// <summary>
        /// This method starts VM protect command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="vmManagementSettings"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier ProtectVM(ProtectionGroupIdentifier identifier, VMManagementSettings vmManagementSettings);

        /// <summary>
        /// This method starts VM unprotect command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="vmIdentifier"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UnprotectVM(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// This method starts VPG configuration if disk list for a given protected VM has been changed
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="vmIdentifier"></param>
        /// <param name="volumes"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ConfigureVpgForAddedVolumes(ProtectionGroupIdentifier identifier,
            VMIdentifier vmIdentifier, ICollection<DiskLocationParams> volumes);

        /// <summary>
        /// This method configures the replication of a protected volume set
        /// </summary>
        /// <param name="identifier">The identifier of the protection group</param>
        /// <param name="protectedHostsVolumes">The protected host and its list of protected volumes</param>
        /// <returns>The list of VMs effected by the bitmap sync operation</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        (HashSet<VMIdentifier> vms,
            HashSet<VMIdentifier> vmsFromOthersVpgs) MarkVolumesEligibleBitmapSyncOnMove(ProtectionGroupIdentifier identifier,
                Dictionary<HostIdentifier, List<VolumeIdentifier>> protectedHostsVolumes);

        /// <summary>
        /// This method starts unproctect volume command.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="volumes"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier UnprotectVolumes(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier, List<DiskLocationParams> volumes);

        #endregion

        #region Forced administration staff

        /// <summary>
        /// Forces a state of erroneous for the pair of VPGs.
        /// At least one should be erroneous.
        /// In case the other VPG is not erroneous command returns error.
        /// </summary>
        /// <param name="identifier">VPG to set erroneous</param>
        /// <param name="erronousSide">State of erronous VPG</param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.ForceSetErroneousStatus")]
        CommandTaskIdentifier ForceSetErroneousStatus(ProtectionGroupIdentifier identifier,
            ProtectionGroupState erronousSide);

        /// <summary>
        /// This function starts VPG commadn that forces a VM reconfiguration on both VPGs as if it was
        /// added by UI actions
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="vmIdentifier"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ForceReconfigurationOfNewVM(ProtectionGroupIdentifier identifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// this method update the replication direction of a protected VM
        /// </summary>
        /// <param name="protectionGroupIdentifier"></param>
        /// <param name="vmIdentifier"></param>
        /// <param name="vmIsUnprotected"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.UpdateVMProtectionStatus")]
        void UpdateVMProtectionStatus(ProtectionGroupIdentifier protectionGroupIdentifier, VMIdentifier vmIdentifier, bool vmIsUnprotected);

        /// <summary>
        /// This method communicates with all protected VRAs and checks the VM host
        /// if one of the VMs changed the host we will mark it as
        /// </summary>
        /// <param name="protectionGroupIdentifier"></param>
        /// <param name="vmIdentifiers"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [Obsolete("do not use this, use IRemoteReplicationManager.UpdateVMsChangedHost")]
        void UpdateVMsChangedHost(ProtectionGroupIdentifier protectionGroupIdentifier, List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// This method forces removal of this side of VPG even if other side is inaccessible.
        /// This method does not perform "Remove" operation since we may want to prevent the removal of target disks
        /// in case other side is inaccessible.
        /// (after the command other side [when it comes out of disconnection] will change its configuration as if
        /// this VPG was "Removed")
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="keepTargetDisk"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ForceRemoveProtectionGroup(ProtectionGroupIdentifier identifier, bool keepTargetDisk);

        /// <summary>
        /// This method forces change of configuration of dead VPG.
        /// In case VPG is not dead command will return error.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="managementSettings"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ForceUpdateProtectionGroup(ProtectionGroupIdentifier identifier,
            ProtectionGroupManagementSettings managementSettings);

        /// <summary>
        /// This method starts command that removes VPG while keeps target disks on target side
        /// (regardless of what user has requested). Operation can be only started by source side.
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveProtectionGroupKeepTargetDisks(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method removes a number of VMs from the VPG on both VPG sides. when finished, other side's mirrors will release as well
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier RemoveVMsFromProtectionGroupKeepTargetDisks(ProtectionGroupIdentifier identifier, ICollection<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// This method setes the protection group data of the peer vpgs, needed after recovery
        /// </summary>
        /// <param name="identifier">The pgid</param>
        /// <param name="replicationInfo">The replication info</param>
        /// <param name="state">The state</param>
        /// <param name="vms">The vms</param>
        /// <param name="testInfo">The test info</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetProtectionGroupData(ProtectionGroupIdentifier identifier,
                                    ProtectionGroupReplicationInfo replicationInfo,
                                    ProtectionGroupState state,
                                    Dictionary<VMIdentifier, VMReplicationInfo> vms,
                                    ProtectionGroupTestInfo testInfo);

        /// <summary>
        /// This method sets the storage object is needed after recovery
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="remoteProtectionGroupStorageObject"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetProtectionGroupStorageObject(ProtectionGroupIdentifier identifier, ProtectionGroupStorageObject remoteProtectionGroupStorageObject);

        #endregion
    }
}
