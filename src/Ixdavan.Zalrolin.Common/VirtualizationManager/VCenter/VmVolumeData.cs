using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Data of a volume of a VM.
    /// </summary>
    [DataContract]
    public class VmVolumeData
    {
    }
}
