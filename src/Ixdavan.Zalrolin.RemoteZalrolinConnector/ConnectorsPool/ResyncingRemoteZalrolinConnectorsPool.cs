using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.DataContracts.SiteControl;
using Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.ConnectorsPool
{
    /// <summary>
    /// Every access to m_connections goes through m_lock, so each check-then-act step (contains,
    /// then read, add or remove) is atomic.
    /// </summary>
    public class ResyncingRemoteZalrolinConnectorsPool : IResyncingRemoteZalrolinConnectorsPool, IRemoteZalrolinConnectorsPool, IDisposable
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private readonly IDictionary<SiteIdentifier, IResyncingRemoteZalrolinConnector> m_connections;
        private readonly object m_lock = new object();

        public ResyncingRemoteZalrolinConnectorsPool()
        {
            m_connections = new Dictionary<SiteIdentifier, IResyncingRemoteZalrolinConnector>();
        }

        public bool HasConnection(SiteIdentifier peerSiteIdentifier)
        {
            lock (m_lock)
            {
                return m_connections.ContainsKey(peerSiteIdentifier);
            }
        }

        // Returns a non null IRemoteZalrolinConnector to the given peer's siteIdentifier.
        // Please note that is the peer is not available at this time - 
        // the returned object does not guarantee that the peer is available.
        // if the given peer's siteIdentifier does not have a connection - throws ConnectionNotFoundException.
        public IRemoteZalrolinConnector GetConnection(SiteIdentifier peerSiteIdentifier)
        {
            return GetResyncingConnection(peerSiteIdentifier);
        }

        // Returns a non null IRemoteZalrolinConnector to the given peer's siteIdentifier,
        // or null if the given site's peer does not have a connection.
        public IRemoteZalrolinConnector SafeGetConnection(SiteIdentifier peerSiteIdentifier)
        {
            lock (m_lock)
            {
                // Same lookup as GetResyncingConnection, but a missing peer yields null instead of
                // an exception.
                if (!m_connections.ContainsKey(peerSiteIdentifier))
                {
                    return null;
                }

                return m_connections[peerSiteIdentifier];
            }
        }

        public IResyncingRemoteZalrolinConnector GetResyncingConnection(SiteIdentifier peerSiteIdentifier)
        {
            lock (m_lock)
            {
                if (!m_connections.ContainsKey(peerSiteIdentifier))
                {
                    throw new ConnectionNotFoundException(
                        string.Format("don't have a connection for peer siteId={0}", peerSiteIdentifier));
                }

                return m_connections[peerSiteIdentifier];
            }
        }

        // Adds given connector to the connections map of a given peer identifier.
        // If the peer identifier already has an existing connection it will throw
        // a ConnectionAlreadyExistsException. 
        public void AddConnection(SiteIdentifier peerSiteIdentifier, IResyncingRemoteZalrolinConnector connector)
        {
            lock (m_lock)
            {
                // Checking first makes a duplicate peer raise ConnectionAlreadyExistsException
                // instead of Dictionary's ArgumentException.
                if (m_connections.ContainsKey(peerSiteIdentifier))
                {
                    throw new ConnectionAlreadyExistsException(
                        string.Format("already have a connection for peer siteId={0}", peerSiteIdentifier));
                }
                m_connections.Add(peerSiteIdentifier, connector);
            }
        }
        
        // Remove the connection from the connections map of a given peer identifier.
        // If the peer identifier doesn't have an existing connection it will throw
        // a ConnectionNotFoundException. 
        public void RemoveConnection(SiteIdentifier peerSiteIdentifier)
        {
            lock (m_lock)
            {
                if (!m_connections.ContainsKey(peerSiteIdentifier))
                {
                    throw new ConnectionNotFoundException(
                        string.Format("don't have a connection for peer siteId={0}", peerSiteIdentifier));
                }

                // Only unregisters the connector; it is not disposed here, so the caller remains
                // responsible for closing it.
                m_connections.Remove(peerSiteIdentifier);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The lock is held for the whole parallel pass, so lookups, adds and removals block
            // until every connector's Dispose has returned.
            lock (m_lock)
            {
                // If a connector's Dispose throws, remaining iterations may not start and
                // Parallel.ForEach rethrows the failure wrapped in an AggregateException.
                Parallel.ForEach(m_connections, kvp =>
                {
                    // The paired log lines bracket each connector, so a stall or failure can be
                    // traced to its peer.
                    s_logger.Info("Disposing peer zalrolin connector of {0}", kvp.Key);
                    kvp.Value.Dispose();
                    s_logger.Info("Disposed peer zalrolin connector of {0}", kvp.Key);
                });
            }
        }
    }
}
