/*
 * Contract for an object that synchronizes general data with one peer site, using the connector it
 * is handed for that site.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector
{
    using Ixdavan.Zalrolin.Common.SiteControl;

    public interface IDataSynchronizer
    {
        void Synchronize(IRemoteZalrolinConnector remoteZalrolinConnector, SiteIdentifier peerSiteIdentifier);
    }
}
