using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Statistics
{
    /// <summary>
    /// Statistics of a protection group.
    /// </summary>
    [DataContract]
    public class ProtectionGroupStatistics
    {
    }
}
