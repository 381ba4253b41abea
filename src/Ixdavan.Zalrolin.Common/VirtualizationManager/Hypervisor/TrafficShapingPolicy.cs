using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The traffic shaping of a port group.
    /// </summary>
    [DataContract, Serializable]
    public class TrafficShapingPolicy
    {
    }
}
