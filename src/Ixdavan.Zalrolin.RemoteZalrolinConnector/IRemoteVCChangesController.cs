/*
 * Declares a WCF contract, on top of IPing, of calls that report vCenter inventory changes:
 * volumes added, removed or resized, VMs added or removed on a host or in a vApp, vApps removed,
 * and VM snapshot reverts. Every operation returns void and declares IxdavanException as its fault
 * type.
 */
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// The contract sets no Namespace, so WCF applies its default namespace, unlike sibling
    /// contracts that set one explicitly.
    /// </summary>
    [ServiceContract]
    public interface IRemoteVCChangesController : IPing
    {
        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VolumeAddedExecuted(VMIdentifier vmId, List<DiskLocationParams> volumesAdded);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VolumeRemovedExecuted(VMIdentifier vmId, List<DiskLocationParams> volumes);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VMRemovedExecuted(HostIdentifier host, VMIdentifier vmId);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VMAddedExecuted(HostIdentifier host, VMIdentifier vmId);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VAppVMRemovedExecuted(VAppIdentifier vAppIdentifier, List<VMIdentifier> vms);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VAppVMAddedExecuted(VAppIdentifier vAppIdentifier, List<VMIdentifier> vms);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VAppRemovedExecuted(VAppIdentifier vAppIdentifier);

        /// <summary>
        /// The new size arrives as a UInt64 sizeInSectors, and only the disk location identifies
        /// the volume.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VolumeResizedExecuted(VMIdentifier vmId, DiskLocationParams diskLocationParams, UInt64 sizeInSectors);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VmRevertToSnapshotExecuted(VMIdentifier vmIdentifier);
    }
}
