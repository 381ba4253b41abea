using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor.Jobs
{
    /// <summary>
    /// The state of a hypervisor job.
    /// </summary>
    [DataContract]
    public enum HypervisorJobStatus
    {
    }
}
