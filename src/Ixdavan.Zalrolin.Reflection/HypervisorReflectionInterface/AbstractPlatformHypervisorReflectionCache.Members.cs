using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;

namespace Ixdavan.Zalrolin.Reflection.HypervisorReflectionInterface
{
    /// <summary>
    /// The platform module's half: each hypervisor's cache says where a site's VMs and hosts are
    /// cached and how its disk locations map to disk attachments.
    /// </summary>
    public abstract partial class AbstractPlatformHypervisorReflectionCache
    {
        /// <summary>
        /// The host of each cached VM of the site.
        /// </summary>
        protected abstract IDictionary<VMIdentifier, VMHostInfo> GetHostInfo(SiteIdentifier siteIdentifier);

        /// <summary>
        /// The site's cached VMs by identifier, or null when the site has no cached reflection.
        /// </summary>
        protected abstract IDictionary<VMIdentifier, VirtualMachineReflection> GetAllVMsInfo(SiteIdentifier siteIdentifier);

        protected abstract HypervisorType GetSiteHypervisorType(SiteIdentifier siteIdentifier);

        protected abstract DiskAttachmentInfo DiskLocationParamsToDiskAttachmentInfo(HypervisorType hypervisorType,
            VirtualMachineReflection vmReflection, DiskLocationParams diskLocationParams);
    }
}
