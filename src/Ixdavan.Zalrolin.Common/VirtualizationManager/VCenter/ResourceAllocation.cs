using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The reservation and limit of a resource pool.
    /// </summary>
    [DataContract, Serializable]
    public class ResourceAllocation
    {
    }
}
