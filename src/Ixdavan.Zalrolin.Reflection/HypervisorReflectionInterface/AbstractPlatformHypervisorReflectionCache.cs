/*
 * Builds the platform-level VM list for a site by pairing each VM's reflection data with the host
 * info stored under the same key, and converting its volumes using disk attachment details derived
 * from the site's hypervisor type.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces;
using Ixdavan.Zalrolin.Platform.Reflection.Interfaces;
using Ixdavan.Zalrolin.Platform.Reflection.Models;
using Ixdavan.Infra.Extensions;

namespace Ixdavan.Zalrolin.Reflection.HypervisorReflectionInterface
{
    public abstract partial class AbstractPlatformHypervisorReflectionCache
    {
        public List<IPlatformReflectionVM> GetAllVirtualMachines(SiteIdentifier siteIdentifier)
        {
            var hostInfos = this.GetHostInfo(siteIdentifier);

            var allVMsInfo = this.GetAllVMsInfo(siteIdentifier);
            // When GetAllVMsInfo returns null, the null-conditional makes this method return null
            // rather than an empty list.
            return allVMsInfo?
                .Select(
                    y => 
                    {
                        // A VM whose key has no entry in hostInfos gets the default host value.
                        var hostInfo = hostInfos.GetValueOrDefault(y.Key);
                        // A null Value or Volumes yields a null volume list. The hypervisor type
                        // is looked up again for every volume.
                        var vmVolumes = y.Value?.Volumes?.Select((vmVolumeReflection) =>
                            PlatformReflectionVolume.FromVmVolumeReflection(vmVolumeReflection,
                            this.DiskLocationParamsToDiskAttachmentInfo(this.GetSiteHypervisorType(siteIdentifier), y.Value, vmVolumeReflection.VMVolumeInfo.DiskLocationParams))).ToList();

                        return PlatformReflectionVM.FromVirtualMachineReflection(y.Value, hostInfo, vmVolumes);
                    }).ToList();
        }
    }
}
