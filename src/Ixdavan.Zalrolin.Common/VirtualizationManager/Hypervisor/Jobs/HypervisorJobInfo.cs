using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor.Jobs
{
    /// <summary>
    /// A job started on the hypervisor manager.
    /// </summary>
    [DataContract, Serializable]
    public class HypervisorJobInfo
    {
    }
}
