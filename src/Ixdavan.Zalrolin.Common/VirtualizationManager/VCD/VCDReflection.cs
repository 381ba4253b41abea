using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD
{
    /// <summary>
    /// Reflection of a vCloud Director.
    /// </summary>
    [DataContract]
    public class VCDReflection
    {
    }
}
