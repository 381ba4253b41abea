using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.FailoverTest;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.Protection.Runbooks;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// This interface part of remote interface <see cref="RemoteZalrolinConnector"/>
    /// responsible for protection group recovery operations
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]

    public interface IRemoteProtectionGroupRecoveryOperationsController : IPing
    {
        /// <summary>
        /// This method starts failover test command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="checkpoint"></param>
        /// <param name="vms">Specific vms to test (null for all)</param>
        /// <param name="isContinueOnPreScriptFailure">To continue on pre script failure</param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier FailOverTest(ProtectionGroupIdentifier identifier, CheckpointIdentifier checkpoint, bool isContinueOnPreScriptFailure, List<VMIdentifier> vms = null);

        /// <summary>
        /// This method starts stop failover test command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="testResult"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier StopFailOverTest(ProtectionGroupIdentifier identifier, FailoverTestResult testResult);

        /// <summary>
        /// This method returns the matching failover test vm id.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="protectedVM"></param>
        /// <returns>Returns the failover test vm id.</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VMIdentifier GetFailoverTestVM(ProtectionGroupIdentifier identifier, VMIdentifier protectedVM);

        /// <summary>
        /// This method returns latest checkpoint available
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns the latest checkpoint</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Checkpoint GetLatestCheckpoint(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method tells if there are any checkpoint available
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns the latest checkpoint</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool bCheckpointsExist(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method inserts a tagged checkpoint
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="tag"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier InsertTaggedCheckpoint(ProtectionGroupIdentifier identifier, string tag, bool visible); 

        /// <summary>
        /// This method returns the latest checkpoint identifier available for protection group
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns the latest checkpoint identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CheckpointIdentifier GetCurrentCheckpointIdentifier(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Wake up (refresh) the ownership of the VRAs belonging to a protection group
        /// </summary>
        /// <param name="pgId"> The id of the protection group</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void RefreshVraOwnership(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// This method starts clone command.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="checkpoint"></param>
        /// <param name="datastore"></param>
        /// <param name="vms"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier Clone(ProtectionGroupIdentifier identifier,
                                                CheckpointIdentifier checkpoint,
                                                DatastoreIdentifier datastore,
                                                List<VMIdentifier> vms);

        /// <summary>
        /// This method starts abort clone command.
        /// </summary>
        /// <param name="identifier"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void AbortClone(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method starts pause protection command
        /// </summary>
        /// <param name="identifier"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier PauseProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method starts resume protection command
        /// </summary>
        /// <param name="identifier"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier ResumeProtectionGroup(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method enters our protected volumes into bitmap mode
        /// </summary>
        /// <param name="identifier"></param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void EnterProtectedVolumesToBitmapMode(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Signal the VPG that share promotion has ended
        /// </summary>
        /// <param name="vpgId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier SignalPromotionEnded(ProtectionGroupIdentifier vpgId);

        /// <summary>
        /// Remove a given mirror
        /// </summary>
        /// <param name="mirror">The mirror to remove</param>
        /// <param name="protectionGroupIdentifier">The pgid</param>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void RemoveMirrorFromLog(MirrorIdentifier mirror, ProtectionGroupIdentifier protectionGroupIdentifier);

        /// <summary>
        /// This method querys for the failover test information for the failover test started
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns>Returns an instance of FailoverTestInfo</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        FailoverTestInfo GetFailoverTestInfo(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method queries for list of failover test information for the failover tests started
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="numOfTests"></param>
        /// <returns>Returns a list of FailoverTestInfo</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<FailoverTestInfo> GetListOfFailoverTestInfo(ProtectionGroupIdentifier identifier, int numOfTests);

        /// <summary>
        /// This method querys for recovery results information according the filters in the range given
        /// </summary>
        /// <param name="fromStart"></param>
        /// <param name="toStart"></param>
        /// <param name="protectionGroupsFilter"></param>
        /// <param name="statuses"></param>
        /// <param name="types"></param>
        /// <returns>Returns a list of RecoveryResultItem</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QueryProtectionGroupRecoveryResultsLocally(DateTime fromStart,
                                                            DateTime toStart,
                                                            List<string> protectionGroupsFilter,
                                                            List<RecoveryOperationStatus> statuses,
                                                            List<RecoveryType> types);

        /// <summary>
        /// This method querys for recovery results information according the filters in the range given
        /// </summary>
        /// <param name="fromStart"></param>
        /// <param name="toStart"></param>
        /// <param name="protectionGroupsFilter"></param>
        /// <param name="statuses"></param>
        /// <param name="types"></param>
        /// <returns>Returns a list of (RecoveryResultIdentifier, ResultStartTimeStamp)</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<KeyValuePair<RecoveryResultIdentifier, DateTime>> QueryVpgRecoveryResultsIdentifiers(DateTime fromStart,
                                                            DateTime toStart,
                                                            List<string> protectionGroupsFilter,
                                                            List<RecoveryOperationStatus> statuses,
                                                            List<RecoveryType> types);

        /// <summary>
        /// This method querys for recovery results information according the filters in the range given
        /// but only in local cache on this Zalrolin
        /// </summary>
        /// <param name="fromStart"></param>
        /// <param name="toStar"></param>
        /// <returns>Returns a list of RecoveryResultItem</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QueryProtectionGroupRecoveryResultsLocallyByTimeOnly(DateTime fromStart,
                                                            DateTime toStar);

        /// <summary>
        /// This method querys for recovery results information of specific recovery ids
        /// </summary>
        /// <param name="recoveryResultIds"></param>
        /// <returns>Returns a list of RecoveryResultItem</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<RecoveryResultItem> QuerySpecificRecoveryResultsLocally(ICollection<RecoveryResultIdentifier> recoveryResultIds);

        /// <summary>
        /// This method starts initial full sync command
        /// </summary>
        /// <param name="identifier"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier InitFullSync(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// This method gets the MoveAutoContinue Info for a VPG
        /// </summary>
        /// <param name="pgId"></param>
        /// <returns>Returns a MoveAutoContinueInfoInternal</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        MoveAutoContinueInfoInternal GetMoveAutoContinuePostOperationInfo(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// This method starts a Move Command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="forceShutdown"></param>
        /// <param name="autoContinueInfo"></param>
        /// <param name="isContinueOnPreScriptFailure"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveBeforeCommit(ProtectionGroupIdentifier identifier, bool forceShutdown, MoveAutoContinueInfoInternal autoContinueInfo, bool isContinueOnPreScriptFailure);

        /// <summary>
        /// This method starts a Failover Command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="checkpoint"></param>
        /// <param name="shutdown"></param>
        /// <param name="forceShutdown"></param>
        /// <param name="autoContinueInfo"></param>
        /// <param name="isContinueOnPreScriptFailure"></param>
        /// <param name="vms">Specific VMs to failover (null for all)</param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier FailoverBeforeCommit(ProtectionGroupIdentifier identifier,
                                                CheckpointIdentifier checkpoint,
                                                bool shutdown,
                                                bool forceShutdown,
                                                MoveAutoContinueInfoInternal autoContinueInfo,
                                                bool isContinueOnPreScriptFailure = false,
                                                List<VMIdentifier> vms = null);

        /// <summary>
        /// This method starts a MoveRollback Command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="isContinueOnPreScriptFailure"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveRollback(ProtectionGroupIdentifier identifier, bool isContinueOnPreScriptFailure);

        /// <summary>
        /// This method starts a MoveCommit Command
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="postMoveSettings"></param>
        /// <param name="isContinueOnPreScriptFailure"></param>
        /// <param name="keepSourceVMs"></param>
        /// <exception cref="CommandTaskObjectBusy">Thrown if there is already a running change command</exception>
        /// <returns>Returns a command task identifier</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(CommandTaskObjectBusy))]
        CommandTaskIdentifier MoveCommit(ProtectionGroupIdentifier identifier,
                                         ProtectionGroupManagementSettings postMoveSettings,
                                         bool isContinueOnPreScriptFailure = false,
                                         bool keepSourceVMs = false);

        /// <summary>
        /// This method returns information about the last failover-before-commit operation, whether
        /// it succeeded or not.
        /// </summary>
        /// <param name="pgId"></param>
        /// <exception cref="IxdavanException">Thrown anytime unexpected is occured</exception>
        /// <returns>last failover before operation result</returns>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        RecoveryResultItem GetLastFailoverBeforeCommitInfo(ProtectionGroupIdentifier pgId);

        /// <summary>
        /// This method validates that all the relevant VRAs in the given VPGs at the given site
        /// have enough available CPUs for the VM count they have after the given operation retail.
        /// the recovery type is used to determind who is the VRA in concern.
        /// in the move case its move commands are allowed to fail (by skipping relevant RRA).
        /// In the Failover case only the target site VRAs matter.
        /// </summary>
        /// <param name="protectionGroupIdentifiers"></param>
        /// <param name="recoveryType"></param>
        /// <exception cref="VraHasNotEnoughAvailableCoreForVmsException">Thrown if the target site does not have enough VMs</exception>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void ValidateHasEnoughCoresUponRecovery(List<ProtectionGroupIdentifier> protectionGroupIdentifiers,
            RecoveryType recoveryType);
    }
}
