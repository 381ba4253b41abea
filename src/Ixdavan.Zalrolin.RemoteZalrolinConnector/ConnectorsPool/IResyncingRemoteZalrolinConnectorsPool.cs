/*
 * Adds membership changes and resyncing access to the pool. Entries are added and removed per peer
 * SiteIdentifier. GetResyncingConnection returns the richer IResyncingRemoteZalrolinConnector type
 * rather than the base connector.
 */
namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.ConnectorsPool
{
    using Ixdavan.Zalrolin.Common.SiteControl;
    using Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector;

    public interface IResyncingRemoteZalrolinConnectorsPool : IRemoteZalrolinConnectorsPool
    {
        IResyncingRemoteZalrolinConnector GetResyncingConnection(SiteIdentifier peerSiteIdentifier);

        /// <summary>
        /// Adds a connector under the given peer site; RemoveConnection drops the entry for that
        /// site.
        /// </summary>
        void AddConnection(SiteIdentifier peerSiteIdentifier, IResyncingRemoteZalrolinConnector connector);

        void RemoveConnection(SiteIdentifier peerSiteIdentifier);
    }
}
