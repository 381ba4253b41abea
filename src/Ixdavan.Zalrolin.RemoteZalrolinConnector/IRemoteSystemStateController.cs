/*
 * Declares one call, on top of IPing, that returns ProtectionGroupStatistics for a protection
 * group identifier.
 */
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.Statistics;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteSystemStateController : IPing
    {
        ProtectionGroupStatistics GetProtectionGroupStatistics(ProtectionGroupIdentifier protectionGroupIdentifier);
    }
}
