using System;

namespace Ixdavan.Zalrolin.HypervisorServices.LogCollection
{
    /// <summary>
    /// Collects the hypervisor manager's logs.
    /// </summary>
    public interface IPlatformLogCollector
    {
    }
}
