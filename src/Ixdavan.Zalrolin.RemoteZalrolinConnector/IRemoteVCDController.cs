/*
 * Declares VCD vApp calls on top of IPing: listing a vApp's VMs and owning datacenter, checking
 * existence, reading network info and reflections, and starting, or stopping and destroying, a
 * vApp.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection.VCD;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
	public interface IRemoteVCDController : IPing
	{
		List<VMIdentifier> GetVMsInsideVCDVApp(VCDVAppIdentifier vAppIdentifier);

		VCDVirtualDatacenterIdentifier GetOwningVirtualDatacenterForVApp(VCDVAppIdentifier VCDVAppIdentifier);

		bool IsVCDVAppExists(VCDVAppIdentifier VCDVAppIdentifier);

		List<VCDVAppNetworkInfo> GetVCDVAppNetworksInfo(VCDVAppIdentifier VCDVAppIdentifier);

		List<VCDVAppNetworkReflection> GetVCDVAppNetworksReflection(VCDVAppIdentifier vcdvAppIdentifier);

		void StopAndDestroyVCDVApp(VCDVAppIdentifier VCDVAppIdentifier);

		void StartVCDVApp(VCDVAppIdentifier vAppIdentifier);

		/// <summary>
		/// The network list has the same type that GetVCDVAppNetworksReflection returns, so that
		/// call's result can be passed straight in.
		/// </summary>
		VCDVmReflection GetVmReflectionAndFilterNetworks(VCDVmIdentifier vmIdentifier, List<VCDVAppNetworkReflection> availableVAppNetworks);

		bool IsVCDVmExists(VCDVAppIdentifier vcdvAppIdentifier, VCDVmIdentifier vcdVmIdentifier);
	}
}
