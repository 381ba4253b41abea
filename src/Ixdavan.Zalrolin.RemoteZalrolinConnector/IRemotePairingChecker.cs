/*
 * Lets a site ask, without authentication, whether the given site identifier is its pair.
 */
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemotePairingChecker : IPing
    {
        [NoAuthentication]
        bool AmIYourPairCheck(SiteIdentifier remoteSiteIdentifier);
    }
}
