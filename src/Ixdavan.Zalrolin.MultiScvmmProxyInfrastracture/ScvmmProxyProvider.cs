/*
 * Keeps one provider per process, tied to one web server IP and port with an HTTPS certificate
 * bound to it, and hands out SCVMM proxies in two ways. CreateProxyInNewDomain builds a fresh
 * AppDomain on every call and wraps it in a TransparentScvmmProxy. GetProxyCurrentDomain creates a
 * single proxy in this domain and returns it to every later caller with equal settings. Both paths
 * share one FileRepository and a file transfer service that is started lazily, only once. Separate
 * static locks guard the singleton, the in-domain proxy and the file service.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Microsoft.SystemCenter.VirtualMachineManager;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.Certificates;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;
using Ixdavan.Zalrolin.HypervisorServices.ScvmmBasics.Helpers;
using Ixdavan.Zalrolin.Platform.Infrastructure;
using Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper;
using Ixdavan.Zalrolin.ScvmmServices;
using Ixdavan.Zalrolin.ScvmmServices.FileTransfer;
using Ixdavan.Zalrolin.ScvmmServices.Interfaces;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;
using Job = Ixdavan.Zalrolin.ScvmmServices.Scvmm.Jobs.Job;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    public class ScvmmProxyProvider : IScvmmProxyProvider
    {
        /// <summary>
        /// Each lock guards its own state, so creating the in-domain proxy and starting the file
        /// service do not block singleton lookup.
        /// </summary>
        private static readonly object s_syncRoot = new object();
        private static readonly object s_proxyLock = new object();
        private static readonly object s_lockFileService = new object();

        private static ScvmmProxyProvider s_instance;
        /// <summary>
        /// The one proxy allowed in this AppDomain, shared by all GetProxyCurrentDomain callers.
        /// </summary>
        private static ScvmmProxy s_proxyInMainApp;
        private static bool s_isFileServiceStarted = false;
        private readonly string m_webServerIp;
        private readonly int m_webServerPort;
        /// <summary>
        /// Created once and given to every proxy, whether in this domain or a new one.
        /// </summary>
        private static IFileRepository s_fileRepository;

        /// <summary>
        /// Uses the supplied certificate or else one loaded from the pfx file. Unbinding first
        /// replaces any binding already on the port before the new one is made.
        /// </summary>
        private ScvmmProxyProvider(string webServerIp, int webServerPort, X509Certificate2 certificate)
        {
            m_webServerIp = webServerIp;
            m_webServerPort = webServerPort;

            var cert = certificate ?? CertificateGenerator.CreateCertificateObject("zalrolinHttpsCert.pfx", "CERTIFICATE_PASSWORD_PLACEHOLDER");
            CertificateUtils.UnbindFromPort(m_webServerPort);
            CertificateUtils.BindToPort(m_webServerPort, cert);
        }

        /// <summary>
        /// Closes the agent site service provider when this instance is finalized. Because
        /// s_instance holds a static reference, that happens only as the domain shuts down.
        /// </summary>
        ~ScvmmProxyProvider()
        {
            AgentSiteServiceProvider.Close();
        }

        /// <summary>
        /// Double-checked creation: a cheap unlocked null test, then ?? inside the lock so a second
        /// thread that waited does not build another instance. Later calls must pass the same IP
        /// and port or get an ArgumentException; the certificate argument is used only on the first
        /// creation.
        /// </summary>
        public static ScvmmProxyProvider GetInstance(string webServerIp, int webServerPort, X509Certificate2 certificate = null)
        {
            if (s_instance == null)
            {
                lock (s_syncRoot)
                {
                    s_instance = s_instance ??
                                 new ScvmmProxyProvider(webServerIp, webServerPort, certificate);
                }
            }

            else if (!s_instance.m_webServerIp.Equals(webServerIp) || !s_instance.m_webServerPort.Equals(webServerPort))
            {
                throw new ArgumentException(string.Format("An ScvmmProxyProvider already exists in the current context with different params. IP : {0} , Port : {1}", s_instance.m_webServerIp, s_instance.m_webServerPort));
            }

            return s_instance;
        }

        /// <summary>
        /// It is the responsibility of the calling code to close the proxy when it is no longer in use.
        /// </summary>		
        /// <param name="settings"></param>
        /// <param name="agentSiteService"></param>
        /// <param name="policy"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        public IScvmmProxy CreateProxyInNewDomain(ScvmmSettings settings, out AgentSiteService agentSiteService, IHostScriptPolicy policy, string appName = null)
        {
            // Every call creates a new domain, so no proxy state is shared between calls except
            // the file repository.
            ExtendedDiagnostics.AssertNotNull(settings, "settings");
            ExtendedDiagnostics.AssertNotNull(policy, "policy");

            // The file service must exist before the domain is created, because s_fileRepository
            // is passed into it.
            InitializeFileServiceIfNeeded();
            var appDomain = AppDomainProxyCreator.CreateRemoteProxy(settings, m_webServerIp, m_webServerPort, policy, s_fileRepository, appName);

            // Fetches the initializer that AppDomainProxyCreator.SetServicesForProxy created in
            // the new domain, keyed by its type full name.
            agentSiteService =
                appDomain.GetInnerObject<AgentSiteServiceInitializer>(typeof(AgentSiteServiceInitializer).FullName)
                    .AgentSiteService;

            // The transparent proxy owns the domain; closing it is left to the caller.
            var proxy = new TransparentScvmmProxy(appDomain);
            return proxy;
        }

        /// <summary>
        /// It is the responsibility of the calling code to close the proxy when it is no longer in use.
        /// </summary>		
        public IScvmmProxy GetProxyCurrentDomain(ScvmmSettings settings, out AgentSiteService agentSiteService,
            IHostScriptPolicy policy, IIdentifierMapperManager identifierMapperManager = null, string processDirectory = null, string appName = null)
        {
            ExtendedDiagnostics.AssertNotNull(settings, "settings");
            ExtendedDiagnostics.AssertNotNull(policy, "policy");
            lock (s_proxyLock)
            {
                // Only the call that creates the proxy receives an agent site service; every later
                // successful call gets null here.
                agentSiteService = null;
                if (s_proxyInMainApp == null)
                {
                    // The constructor runs under s_proxyLock, so concurrent first callers cannot
                    // create two proxies.
                    s_proxyInMainApp = new ScvmmProxy(settings, m_webServerIp, m_webServerPort, identifierMapperManager);

                    InitializeFileServiceIfNeeded();
                    s_proxyInMainApp.SetFileRepository(s_fileRepository);

                    agentSiteService = PublishAgentSiteService(s_proxyInMainApp, policy,processDirectory, appName); 
                }

                else if (!s_proxyInMainApp.Settings.Equals(settings))
                {
                    // With equal settings the existing proxy is returned as is; policy,
                    // identifierMapperManager, processDirectory and appName from later calls are
                    // not applied.
                    throw new ArgumentException(string.Format("A proxy on the same AppDomain was requested with different parameters. Only one proxy can exist per AppDomain. Current one: {0}", s_proxyInMainApp.Settings));
                }
            }

            return s_proxyInMainApp;
        }

        /// <summary>
        /// Starts the file transfer service on the provider's web server port at most once per
        /// process, whichever proxy path asks first.
        /// </summary>
        private void InitializeFileServiceIfNeeded()
        {
            lock (s_lockFileService)
            {
                if (!s_isFileServiceStarted)
                {
                    s_fileRepository = new FileRepository();
                    FileTransferService.Initialize(s_fileRepository, m_webServerPort);
                    s_isFileServiceStarted = true;
                }
            }
        }

        /// <summary>
        /// Initializes the agent site service for this domain's id and the given process directory.
        /// It then picks Web API or WCF by the same tweak that AppDomainProxyCreator uses for
        /// remote proxies.
        /// </summary>
        private AgentSiteService PublishAgentSiteService(ScvmmProxy proxy, IHostScriptPolicy policy, string processDirectory, string appName = null)
        {
            var agentSiteService = AgentSiteServiceProvider.Initialize(m_webServerPort, AppDomain.CurrentDomain.Id,processDirectory);
            
            if (Tweaks.Get<ZTweaksRepository>().PublishGuiUsingWebApi.Value)
            {
                proxy.InitializeAgentWebApiService(agentSiteService, policy,appName);
            }
            else
            {
                proxy.InitializeAgentWcfService(agentSiteService, policy, appName);
            }

            return agentSiteService;
        }
    }
}
