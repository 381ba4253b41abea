using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using System;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    /// <summary>
    /// This class is responsible to hold the reference of AgentSite Service Instatnce. 
    /// Its purpose is to keep this object alive during entire application lifetime.
    /// By doing this, we ensure that the object won't be removed from GC
    /// Most important change is the removal of LifeTime, this means that the objec will live forever
    /// </summary>
    internal class AgentSiteServiceInitializer : MarshalByRefObject, IDisposable
    {
        public AgentSiteService AgentSiteService;

        public AgentSiteServiceInitializer(int port)
        {
            AgentSiteService = AgentSiteServiceProvider.Initialize(port, AppDomain.CurrentDomain.Id);
        }

        /// <summary>
        /// Returning null gives the remoted object an unlimited lease, so the proxy held from the
        /// other AppDomain does not expire while the service is idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The service is disposed before its WCF host is closed. The host is static, so only the
        /// host from the last Initialize in this AppDomain is closed.
        /// </summary>
        public void Dispose()
        {
            AgentSiteService.Dispose();
            AgentSiteServiceProvider.Close();
        }
    }
}
