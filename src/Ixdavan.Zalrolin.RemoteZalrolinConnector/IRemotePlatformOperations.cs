using System.Collections.Generic;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using static Ixdavan.Zalrolin.Common.Commands.ExtensionTask;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Interface for remote operations
    /// </summary>
    public interface IRemotePlatformOperations : IPing
    {
        /// <summary>
        /// StartVMsWithOrder - synchronous command
        /// </summary>
        void StartVMsWithOrder(IDictionary<VMIdentifier, IntermediateEntityStartOrder> startOrderPerVm);

        /// <summary>
        /// StartVMsWithOrder - asynchronous command
        /// </summary>
        CommandTaskIdentifier StartVMsWithOrderAsync(IDictionary<VMIdentifier, IntermediateEntityStartOrder> startOrderPerVm);

        /// <summary>
        /// destroys the VM
        /// </summary>
        void DestroyVM(VMIdentifier vmIdentifier, bool failIfVMDoesntExist);

        /// <summary>
        /// Determines whether VM exists..
        /// </summary>
        /// <param name="vmIdentifier">The vm identifier.</param>
        bool IsVMExists(VMIdentifier vmIdentifier);

        /// <summary>
        /// gets the is vm on value
        /// </summary>
        bool IsVMOn(VMIdentifier vmIdentifier);

        /// <summary>
        /// Gets the VM configuration.
        /// </summary>
        /// <param name="vmIdentifier">The vm identifier.</param>
        VMConfiguration GetVMConfiguration(VMIdentifier vmIdentifier);

        /// <summary>
        /// Gets the VMs configuration.
        /// </summary>
        /// <param name="vmsIdentifiers">The vm identifiers.</param>
        Dictionary<VMIdentifier, VMConfiguration> GetVMsConfiguration(List<VMIdentifier> vmsIdentifiers);

        /// <summary>
        /// gets the volume info
        /// </summary>
        VMVolumeInfo GetVolumeInfo(VMIdentifier vmIdentifier, SpecificDisk volume);

        /// <summary>
        /// gets the specific disk basic on disk location params and the given vm details
        /// </summary>
        SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams);

        /// <summary>
        /// Gets the volumes information of the given VM name.
        /// </summary>
        VmVolumeData[] GetVMVolumes(VMIdentifier vmIdentifier);

        /// <summary>
        /// Get the vnics of all adapters and also those of the associated virtualSwitch and virtualPortgroup
        /// </summary>
        List<VNicReflection> GetVNicsReflections(VMIdentifier vmIdentifier);

        /// <summary>
        /// Checks if the Vm config info is ready
        /// </summary>
        bool IsVMConfigInfoReady(VMIdentifier vmIdentifier);

        /// <summary>
        /// Checks if the given disk on the VM is thin provisioned
        /// </summary>
        bool IsThinProvisioned(VMIdentifier vmIdentifier, SpecificDisk disk);

        /// <summary>
        /// Creates the remote manager task.
        /// </summary>
        /// <param name="taskType">Type of the task.</param>
        TaskIdentifier CreateRemoteManagerTask(ZCommandType taskType);

        /// <summary>
        /// Runs the manager task.
        /// </summary>
        /// <param name="taskIdentifier">The task identifier.</param>
        void RunManagerTask(TaskIdentifier taskIdentifier);

        /// <summary>
        /// Cancels the manager task.
        /// </summary>
        /// <param name="taskIdentifier">The task identifier.</param>
        void CancelManagerTask(TaskIdentifier taskIdentifier);

        /// <summary>
        /// Completes the manager task.
        /// </summary>
        /// <param name="taskIdentifier">The task identifier.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        void CompleteManagerTask(TaskIdentifier taskIdentifier, bool success);

        /// <summary>
        /// Updates the manager task progress.
        /// </summary>
        /// <param name="taskIdentifier">The task identifier.</param>
        /// <param name="percentageDone">The percentage done.</param>
        void UpdateManagerTaskProgress(TaskIdentifier taskIdentifier, int percentageDone);

        /// <summary>
        /// Returns a reflection of the given VM as the remote side sees it, for comparison with the
        /// local view. This is the only member of this interface that has no summary, and it takes
        /// just the VM identifier, like most of the other queries here. Unlike the other contracts
        /// in this set, this interface carries no ServiceContract or OperationContract attributes,
        /// so a Windows Communication Foundation channel cannot expose it directly. It can only be
        /// reached through a type that adds those attributes or wraps it.
        /// </summary>
        VirtualMachineReflection GetVmReflection(VMIdentifier vmIdentifier);
    }
}
