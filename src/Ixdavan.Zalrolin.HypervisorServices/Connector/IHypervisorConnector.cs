using System;

namespace Ixdavan.Zalrolin.HypervisorServices.Connector
{
    /// <summary>
    /// The connection to a hypervisor manager.
    /// </summary>
    public interface IHypervisorConnector
    {
    }
}
