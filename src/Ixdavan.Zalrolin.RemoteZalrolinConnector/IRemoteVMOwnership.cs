/*
 * Declares a WCF contract, on top of IPing, for VM ownership and protection bookkeeping. It reads
 * ownership info for VMs, reports shadow VM removal and host changes, checks or updates protection
 * status within a VPG, and starts a full sync for chosen VMs.
 */
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Both IxdavanException and WebException are declared faults, so callers must handle either.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteVMOwnership : IPing
    {
        /// <summary>
        /// Returns a dictionary keyed by VMIdentifier. The input is a List, while other calls here
        /// take an IList or an ICollection.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        IDictionary<VMIdentifier, VMOwnershipInfo> GetVmsOwnershipInfo(List<VMIdentifier> vms);

        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        void ShadowVMsRemoved(IList<VMIdentifier> vms);

        /// <summary>
        /// Takes the VPG identifier together with the VMs, unlike ShadowVMsRemoved, which takes the
        /// VMs alone.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        void UpdateVMsChangedHost(ProtectionGroupIdentifier protectionGroupIdentifier, List<VMIdentifier> vmIdentifiers);

        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        void CheckIfVpgHasUnProtectedVms(ProtectionGroupIdentifier protectionGroupIdentifier);

        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        void UpdateVMProtectionStatus(ProtectionGroupIdentifier protectionGroupIdentifier,
            VMIdentifier vmIdentifier, bool vmIsUnprotected);

        /// <summary>
        /// Like Restore on IRemoteRestoreService, this returns a CommandTaskIdentifier rather than
        /// a direct result.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        CommandTaskIdentifier InitFullSyncForVMs(
            ProtectionGroupIdentifier identifier,
            ICollection<VMIdentifier> vmIdentifiers);
    }
}
