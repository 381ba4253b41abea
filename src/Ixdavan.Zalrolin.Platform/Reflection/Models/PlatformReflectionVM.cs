using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.Platform.Reflection.Interfaces;

namespace Ixdavan.Zalrolin.Platform.Reflection.Models
{
    /// <summary>
    /// A virtual machine of a site's platform reflection, built from the cached VM reflection and
    /// its host info; either may be missing.
    /// </summary>
    public class PlatformReflectionVM : IPlatformReflectionVM
    {
        public PlatformReflectionVM(VMIdentifier identifier, HostIdentifier hostIdentifier, List<PlatformReflectionVolume> volumes)
        {
            Identifier = identifier;
            HostIdentifier = hostIdentifier;
            Volumes = volumes;
        }

        public VMIdentifier Identifier { get; }
        public HostIdentifier HostIdentifier { get; }
        public List<PlatformReflectionVolume> Volumes { get; }

        public static IPlatformReflectionVM FromVirtualMachineReflection(VirtualMachineReflection vmReflection, VMHostInfo hostInfo, List<PlatformReflectionVolume> volumes)
        {
            return new PlatformReflectionVM(vmReflection?.Identifier, hostInfo?.HostIdentifier, volumes);
        }
    }
}
