using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Where a disk of a VM is placed.
    /// </summary>
    [DataContract]
    public class DiskLocationParams
    {
    }
}
