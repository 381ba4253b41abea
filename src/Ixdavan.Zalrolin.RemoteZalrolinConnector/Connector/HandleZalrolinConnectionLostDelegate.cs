/*
 * Delegate for handlers told that the link to a peer site was lost; the handler receives that
 * site's identifier.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using Ixdavan.Zalrolin.Common.SiteControl;

    public delegate void HandleZalrolinConnectionLostDelegate(SiteIdentifier peerSiteIdentifier);
}
