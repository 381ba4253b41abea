using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD
{
    /// <summary>
    /// Reflection of a vApp network.
    /// </summary>
    [DataContract]
    public class VCDVAppNetworkReflection
    {
    }
}
