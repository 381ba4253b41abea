using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Information about a volume of a VM.
    /// </summary>
    [DataContract]
    public class VMVolumeInfo
    {
    }
}
