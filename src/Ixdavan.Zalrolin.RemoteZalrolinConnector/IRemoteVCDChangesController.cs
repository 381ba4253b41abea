/*
 * Declares a WCF contract, on top of IPing, of calls that report VCD vApp changes: VMs added to a
 * vApp, a vApp removed, and a VM removed.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
	[ServiceContract]
	public interface IRemoteVCDChangesController : IPing
	{
		/// <summary>
		/// Takes the VMs both as VMIdentifiers from the VCenter namespace and as VCDVmIdentifiers,
		/// in two separate lists.
		/// </summary>
		[OperationContract, FaultContract(typeof(IxdavanException))]
		void VCDVAppVMAddedExecuted(VCDVAppIdentifier vAppIdentifier, List<VMIdentifier> vms, List<VCDVmIdentifier> vcdVms);

		[OperationContract, FaultContract(typeof(IxdavanException))]
		void VCDVAppRemovedExecuted(VCDVAppIdentifier vAppIdentifier);

		[OperationContract, FaultContract(typeof(IxdavanException))]
		void VCDVmRemovedExecuted(VCDVmIdentifier vAppIdentifier, VMIdentifier vmIdentifier);
	}
}
