/*
 * Declares one call, on top of IPing, that takes no arguments and returns
 * RecoverySitesStatisticsInfo.
 */
using Ixdavan.Zalrolin.Common.Statistics.RemoteInfo;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteStatisticsManager : IPing
    {
        RecoverySitesStatisticsInfo GetRecoverySitesStatisticsInfo();
    }
}
