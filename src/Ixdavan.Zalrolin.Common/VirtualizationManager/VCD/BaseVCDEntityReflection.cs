using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD
{
    /// <summary>
    /// Reflection of one vCloud Director entity.
    /// </summary>
    [DataContract]
    public class BaseVCDEntityReflection
    {
    }
}
