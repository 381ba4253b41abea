using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Replication data of a protection group.
    /// </summary>
    [DataContract]
    public class ProtectionGroupReplicationInfo
    {
    }
}
