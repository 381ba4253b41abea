using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Failover test data of a protection group.
    /// </summary>
    [DataContract]
    public class ProtectionGroupTestInfo
    {
    }
}
