using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Platform.Reflection.Models;

namespace Ixdavan.Zalrolin.Platform.Reflection.Interfaces
{
    /// <summary>
    /// A virtual machine of a site's platform reflection: its host and its volumes.
    /// </summary>
    public interface IPlatformReflectionVM
    {
        VMIdentifier Identifier { get; }
        HostIdentifier HostIdentifier { get; }
        List<PlatformReflectionVolume> Volumes { get; }
    }
}
