using System;

namespace Ixdavan.Zalrolin.HypervisorServices.BootOrder
{
    /// <summary>
    /// Starts VMs by their boot order.
    /// </summary>
    public interface IBootManager
    {
    }
}
