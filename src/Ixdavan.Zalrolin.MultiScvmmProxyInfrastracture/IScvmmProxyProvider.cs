using Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper;
using Ixdavan.Zalrolin.ScvmmServices.Interfaces;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    /// <summary>
    /// Hands out management server proxies either in a separate application domain per call or as
    /// one shared proxy in the caller's domain.
    /// </summary>
    public interface IScvmmProxyProvider
    {
        /// <summary>
        /// It is the responsibility of the calling code to close the proxy when it is no longer in use.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="agentSiteService"></param>
        /// <param name="policy"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        IScvmmProxy CreateProxyInNewDomain(ScvmmSettings settings, out AgentSiteService agentSiteService, IHostScriptPolicy policy, string appName = null);

        /// <summary>
        /// It is the responsibility of the calling code to close the proxy when it is no longer in use.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="agentSiteService"></param>
        /// <param name="policy"></param>
        /// <param name="identifierMapperManager"></param>
        /// <param name="processDirectory"></param>
        /// <returns></returns>
        IScvmmProxy GetProxyCurrentDomain(ScvmmSettings settings, out AgentSiteService agentSiteService, IHostScriptPolicy policy, IIdentifierMapperManager identifierMapperManager = null, string processDirectory = null, string appName = null);
    }
}
