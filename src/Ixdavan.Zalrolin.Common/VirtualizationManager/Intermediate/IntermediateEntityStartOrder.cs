using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate
{
    /// <summary>
    /// Where a VM stands in the order VMs are started.
    /// </summary>
    [DataContract, Serializable]
    public class IntermediateEntityStartOrder
    {
        /// <summary>
        /// Entities start by ascending order; equal orders start together.
        /// </summary>
        [DataMember]
        public int Order { get; set; }
    }
}
