/*
 * WCF service contract, extending IPing, for tracking command tasks on the peer. For a task id,
 * callers can read progress, status, completion code and reason, exception text, or full info.
 * They can also list tasks by filter, block in Wait, find a protection group's task id, and cancel
 * a task.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.RemoteCommandTracker
{
    using System.Collections.Generic;
    using System.ServiceModel;

    using Ixdavan.Infra;

    using Ixdavan.Zalrolin.Common.Commands;
    using Ixdavan.Zalrolin.Common.Commands.Tasks;
    using Ixdavan.Zalrolin.Common.Protection;

    /// <summary>
    /// WCF contract for querying and controlling command tasks on the peer. Operations report
    /// failures as IxdavanException faults.
    /// </summary>
    [ServiceContract]
    public interface IRemoteCommandTracker : IPing
    {
        CommandResultResponse GetCommandResult(CommandTaskIdentifier taskId);

        /// <summary>
        /// Progress comes back as an int; the contract itself fixes no range for it.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        int GetProgress(CommandTaskIdentifier taskId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskCompletionCode GetCompletionCode(CommandTaskIdentifier taskId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetCompletionReason(CommandTaskIdentifier taskId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskStatus GetStatus(CommandTaskIdentifier taskId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetExceptionString(CommandTaskIdentifier taskId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskInfo GetCommandTaskInfo(CommandTaskIdentifier taskId);

        /// <summary>
        /// Returns a dictionary keyed by task id with each task's info, narrowed by the filter
        /// parameters. The tasks are those held locally on the side serving the call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<CommandTaskIdentifier, CommandTaskInfo> GetAllLocalTasksAndInfo(
            CommandTaskFilterParams commandTaskFilterParams);

        /// <summary>
        /// Both values are in milliseconds. Besides IxdavanException, a TimeoutException fault is
        /// declared for the case where the wait runs out.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [FaultContract(typeof(System.TimeoutException))]
        void Wait(CommandTaskIdentifier taskId, int intervalInMillis, int timeOutInMillis);

        /// <summary>
        /// Maps a protection group to its command task id, looked up locally on the side serving
        /// the call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier GetProtectionGroupCommandTaskIdLocally(ProtectionGroupIdentifier pgId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void CancelCommandTask(CommandTaskIdentifier taskId);
    }
}
