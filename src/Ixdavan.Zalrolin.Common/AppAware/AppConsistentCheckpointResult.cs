using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.AppAware
{
    /// <summary>
    /// Outcome of inserting an application-consistent checkpoint.
    /// </summary>
    [DataContract]
    public class AppConsistentCheckpointResult
    {
    }
}
