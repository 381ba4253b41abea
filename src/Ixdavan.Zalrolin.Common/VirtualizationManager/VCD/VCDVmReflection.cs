using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD
{
    /// <summary>
    /// Reflection of a vCloud Director VM.
    /// </summary>
    [DataContract]
    public class VCDVmReflection
    {
    }
}
