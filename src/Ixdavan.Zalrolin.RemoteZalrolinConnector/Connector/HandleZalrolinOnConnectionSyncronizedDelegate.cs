/*
 * Delegate for handlers called once the connection to a peer site is synchronized; the handler
 * receives that site's identifier.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using Ixdavan.Zalrolin.Common.SiteControl;

    public delegate void HandleZalrolinOnConnectionSyncronizedDelegate(SiteIdentifier peerSiteIdentifier);
}
