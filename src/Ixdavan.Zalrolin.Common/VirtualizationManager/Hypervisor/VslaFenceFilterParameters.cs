using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The fence filter of a VM's NIC.
    /// </summary>
    [DataContract, Serializable]
    public class VslaFenceFilterParameters
    {
    }
}
