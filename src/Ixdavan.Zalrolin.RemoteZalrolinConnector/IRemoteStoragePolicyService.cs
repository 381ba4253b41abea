/*
 * Declares one call, on top of IPing, that returns storage policy details for a given VCD virtual
 * datacenter identifier.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    using Ixdavan.Zalrolin.Common.Protection;
    using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;

    public interface IRemoteStoragePolicyService : IPing
    {
        StoragePolicyDetailsCollection GetAllOrgVdcStoragePolicies(VCDVirtualDatacenterIdentifier orgVdcId);
    }
}
