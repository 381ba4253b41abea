using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// How a disk is attached to a VM.
    /// </summary>
    [DataContract]
    public class DiskAttachmentInfo
    {
    }
}
