using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Checkpoints
{
    /// <summary>
    /// Criteria that select the checkpoints of a protection group.
    /// </summary>
    [DataContract]
    public class ProtectionGroupCheckpointFilterCriteria
    {
    }
}
