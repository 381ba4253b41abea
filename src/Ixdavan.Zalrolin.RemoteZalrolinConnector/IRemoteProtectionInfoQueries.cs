using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Protection.VmProtectionEligibility;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// This interface part of remote interface <see cref="RemoteZalrolinConnector"/>
    /// which gathers getters of protection spec information or getting protectability
    /// for given entities
    /// </summary>
    public interface IRemoteProtectionInfoQueries : IPing
    {
        /// <summary>
        /// this method is executed on the site that has the entities we are looking at, quereis the protection eligibility per vm
        /// </summary>
        /// <param name="protectedSiteIdentifier">the protected site id</param>
        /// <param name="vmIdentifiers">the vms</param>
        /// <returns>list of protection eligibilities</returns>
        List<VmProtectionEligibilityContract> GetRemoteVmsProtectionEligibility(SiteIdentifier protectedSiteIdentifier,
            List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// this method is executed on the site that has the entities we are looking at, quereis the protection eligibility per vm for stand alone env
        /// </summary>
        /// <param name="protectedSiteIdentifier">the protected site id</param>
        /// <param name="vmIdentifiers">the stand alone vms</param>
        /// <returns>list of protection eligibilities</returns>
        List<VmProtectionEligibilityContract> GetRemoteStandAloneVmsProtectionEligibility(SiteIdentifier protectedSiteIdentifier,
            List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// this method is executed on the site that has the entities we are looking at, quereis the protection eligibility per vm
        /// </summary>
        /// <param name="protectedSiteIdentifier">the protected site id</param>
        /// <param name="vcdVAppIdentifiers">the vms</param>
        /// <returns>list of protection eligibilities</returns>
        List<VcdVappProtectionEligibilityContract> GetRemoteVcdVappProtectionEligibility(SiteIdentifier protectedSiteIdentifier,
            List<VCDVAppIdentifier> vcdVAppIdentifiers);

        /// <summary>
        /// this method is executed on the site that has the entities we are looking at, quereis the vpg count per vm
        /// </summary>
        /// <param name="vmIds">the vms</param>
        /// <param name="protectedSiteIdentifier">the protected site id</param>
        /// <returns>the vpg count per vm</returns>
        Dictionary<VMIdentifier, int> GetVpgCountPerVm(ICollection<VMIdentifier> vmIds, SiteIdentifier protectedSiteIdentifier);

        /// <summary>
        /// this method is executed on the site that has the entities we are looking at, for vcd
        /// </summary>
        /// <param name="vcdvAppIdentifier">the vapp</param>
        /// <param name="protectedSiteIdentifier">the protected site id</param>
        /// <returns>the vpg count for the vapp</returns>
        int GetVpgCountForVcdVApp(VCDVAppIdentifier vcdvAppIdentifier, SiteIdentifier protectedSiteIdentifier);

    }
}
