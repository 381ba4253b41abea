using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The version of the hypervisor manager.
    /// </summary>
    [DataContract, Serializable]
    public class HypervisorVersion
    {
        [DataMember]
        public string Version { get; set; }
    }
}
