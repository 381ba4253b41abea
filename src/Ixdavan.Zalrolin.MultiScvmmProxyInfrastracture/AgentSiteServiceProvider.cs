using Ixdavan.HyperVAgent.Service;
using Ixdavan.Infra.Communication.WCF;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    public class AgentSiteServiceProvider
    {
        private static ServiceHost s_agentProxyServiceHost;

        /// <summary>
        /// Initialize AgentSiteService, using remote interface.
        /// </summary>
        /// <param name="port">The port on which the agent site service listens.</param>
        /// <param name="domainID">The id of the AppDomain hosting the service.</param>
        /// <param name="processDirectory">the process directory.</param>
        /// <returns>AgentSiteService. Object representing the agent site.
        /// </returns>
        public static AgentSiteService Initialize(int port, int domainID, string processDirectory = null)
        {
            AgentSiteService agentProxySvc = new AgentSiteService();

            // When the GUI is published through the web API, no WCF host is created here, and a
            // later Close gets a null or older host.
            bool isGuiUsingWebPublish = Tweaks.Get<ZTweaksRepository>().PublishGuiUsingWebApi;
            if (!isGuiUsingWebPublish)
            {
                // Publish the Remote Proxy Services for External Communication (remote call)
                PublishAgentSiteServiceServices(agentProxySvc, port.ToString(), domainID, processDirectory);
            }

            // The service object is returned whether or not it was published, so callers always
            // hold it and are responsible for disposing it.
            return agentProxySvc;
        }

        
        /// <summary>
        /// Closes the host from the last publish only. A host replaced by an earlier publish is no
        /// longer referenced here.
        /// </summary>
        public static void Close()
        {
            WcfUtils.SafeCloseServiceHost(s_agentProxyServiceHost);
        }

        private static void PublishAgentSiteServiceServices(AgentSiteService agentProxySvc, string httpsPort, int domainID, string processDirectory)
        {
            s_agentProxyServiceHost = WcfUtils.PublishServices(
                agentProxySvc,
                $"https://localhost:{httpsPort}/{domainID}/agent/",
                typeof(IHyperVWcfAgentService),
                new HttpsBindingFactory(),
                "http://IxdaVan/ZalrolinService",
                false,          // This WebService is not validated against out standard
                new List<IServiceBehavior>(),
                true,
                processDirectory);
        }
    }
}
