using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The operating system a VM's guest runs, as the hypervisor manager names it.
    /// </summary>
    [DataContract, Serializable]
    public class GuestOperatingSystem
    {
        [DataMember]
        public string FullName { get; set; }
    }
}
