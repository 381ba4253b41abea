/*
 * Lookup of peer connectors keyed by SiteIdentifier. GetConnection and SafeGetConnection both
 * fetch a connector for a site, and HasConnection tests whether the pool holds one for that site.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.ConnectorsPool
{
    using Ixdavan.Zalrolin.Common.SiteControl;
    using Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector;

    public interface IRemoteZalrolinConnectorsPool
    {
        IRemoteZalrolinConnector GetConnection(SiteIdentifier peerSiteIdentifier);

        IRemoteZalrolinConnector SafeGetConnection(SiteIdentifier peerSiteIdentifier);

        bool HasConnection(SiteIdentifier peerSiteIdentifier);
    }
}
