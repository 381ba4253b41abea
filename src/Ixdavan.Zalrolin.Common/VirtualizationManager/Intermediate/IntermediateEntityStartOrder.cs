using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate
{
    /// <summary>
    /// Where a VM stands in the order VMs are started.
    /// </summary>
    [DataContract]
    public class IntermediateEntityStartOrder
    {
    }
}
