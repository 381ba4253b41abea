using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Statistics.RemoteInfo
{
    /// <summary>
    /// Statistics of the recovery sites.
    /// </summary>
    [DataContract]
    public class RecoverySitesStatisticsInfo
    {
    }
}
