/*
 * Owns a list of self-hosted Web API servers and shuts them all down together when disposed.
 */
using System;
using System.Collections.Generic;
using System.Web.Http.SelfHost;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Communication.Hosting
{
    /// <summary>
    /// Open Web API self-host servers; disposing closes them all.
    /// </summary>
    public class WebHost : IDisposable
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly List<HttpSelfHostServer> m_servers;

        public WebHost(List<HttpSelfHostServer> servers)
        {
            m_servers = servers;
        }

        /// <summary>
        /// Closes each server in turn and waits for each close. A failed close is logged and the
        /// server is still disposed, so one failure does not stop the rest. Clearing the list makes
        /// a second Dispose do nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (var server in m_servers)
            {
                try
                {
                    server.CloseAsync().Wait();
                }
                catch (Exception e)
                {
                    s_logger.Warn(e, "Closing a Web API server failed");
                }

                server.Dispose();
            }

            m_servers.Clear();
        }
    }
}
