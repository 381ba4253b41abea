using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Checkpoints
{
    /// <summary>
    /// Checkpoint statistics of a protection group.
    /// </summary>
    [DataContract]
    public class ProtectionGroupCheckpointsStats
    {
    }
}
