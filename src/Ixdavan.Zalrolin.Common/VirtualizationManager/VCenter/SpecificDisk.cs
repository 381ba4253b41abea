using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// One disk of a VM.
    /// </summary>
    [DataContract]
    public class SpecificDisk
    {
    }
}
