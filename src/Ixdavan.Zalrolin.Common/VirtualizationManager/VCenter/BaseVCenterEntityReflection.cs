using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of one vCenter entity.
    /// </summary>
    [DataContract]
    public class BaseVCenterEntityReflection
    {
    }
}
