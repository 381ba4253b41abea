using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationSettings
{
    /// <summary>
    /// The settings of a connection to a hypervisor manager.
    /// </summary>
    public interface IVirtualizationSettings
    {
    }
}
