using System;
using System.ServiceModel;
using Ixdavan.HyperVAgent.Service;
using Ixdavan.Infra.Log;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent
{
    /// <summary>
    /// The site's side of the Hyper-V host agents, over WCF or Web API; lives in the AppDomain of its
    /// proxy and is reached from others by reference.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AgentSiteService : MarshalByRefObject, IDisposable, IHyperVWcfAgentService, IHyperVWebApiAgentService
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private bool m_disposed;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Ping()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException(nameof(AgentSiteService));
            }
        }

        public void Dispose()
        {
            m_disposed = true;
            s_logger.Info("Agent site service of AppDomain {0} disposed", AppDomain.CurrentDomain.Id);
        }
    }
}
