using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of a network card of a VM.
    /// </summary>
    [DataContract]
    public class VNicReflection
    {
    }
}
