using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Replication data of one VM in a protection group.
    /// </summary>
    [DataContract]
    public class VMReplicationInfo
    {
    }
}
