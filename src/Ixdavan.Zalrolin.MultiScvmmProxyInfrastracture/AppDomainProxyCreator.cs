/*
 * Builds an SCVMM proxy inside a new, isolated AppDomain and hands back the wrapper that owns that
 * domain. Objects are created in the new domain in a fixed order. First, an initializer copies
 * this domain's tweak values across. Then the ScvmmProxy is constructed with the connection
 * settings. Last, an agent site service initializer is opened and the proxy is wired to it and to
 * the shared file repository. If any step fails, the domain is disposed before the exception
 * propagates, so the caller owns a domain only on success.
 */
using System;
using System.Reflection;
using System.IO;
using Ixdavan.Infra;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Infra.Extensions;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm;
using Ixdavan.Zalrolin.ScvmmServices.FileTransfer;
using Ixdavan.Infra.Communication.Certificates;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;
using Ixdavan.Zalrolin.HypervisorServices.ScvmmBasics.Helpers;
using Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    internal class AppDomainProxyCreator
    {
        private static bool s_needScvmmDllCopy = true;

        /// <summary>
        /// Returns the AppDomainWrapper rather than the proxy itself. The caller must dispose it,
        /// and can later fetch the objects created here by their type full name.
        /// </summary>
        public static AppDomainWrapper CreateRemoteProxy(ScvmmSettings settings, string webServerIp, int webServerPort, IHostScriptPolicy policy, IFileRepository fileRepository, string appName)
        {

            // A fresh GUID per call gives every domain a distinct name, so repeated calls never
            // collide.
            var appDomainName = Guid.NewGuid().ToString();

            var appDomain = new AppDomainWrapper(appDomainName, AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                // Runs before the proxy is created, so the tweak values copied from this domain
                // are present in the new domain before anything else is built there.
                InitializeAppDomain(appDomain);
                // The assembly file is derived from the simple name: a FullName such as "A.B,
                // Version=..., Culture=..." splits on the first comma to "A.B", giving "A.B.dll"
                // in the process assembly directory.
                var proxyAssemblyPath = Path.Combine(Utils.GetProcessAssemblyDirectoryName(), typeof(ScvmmProxy).Assembly.FullName.Split(',')[0] + ".dll");
            
                // Constructor arguments are passed positionally as hostname, username, password,
                // domain, web server IP and port. The timeout tweak is used as is here, with no
                // fallback value.
                var wrappedDomain = appDomain.CreateWrappedObject(typeof(ScvmmProxy).FullName, proxyAssemblyPath,
                    new object[] { settings.Hostname, settings.Username, settings.Password, settings.Domain, webServerIp, webServerPort },
                    Tweaks.Get<ZTweaksRepository>().ScvmmProxyCreationTimeoutInSec,
                    "Failed to connect to Scvmm due to timeout", typeof(ScvmmProxy)) as ScvmmProxy;
            
                SetServicesForProxy(appDomain, wrappedDomain, webServerPort, policy, fileRepository,appName);
            }
            catch
            {
                // Disposing on any failure prevents an orphaned domain when initialization, proxy
                // creation or service setup throws; the bare throw keeps the original stack.
                appDomain.Dispose();
                throw;
            }
            return appDomain;
        }

        /// <summary>
        /// The tweak dictionaries are read from this domain's store and marshalled into the new
        /// domain's initializer constructor.
        /// </summary>
        private static void InitializeAppDomain(AppDomainWrapper wrappedDomain)
        {
            if (s_needScvmmDllCopy)
            {
                s_needScvmmDllCopy = false;
            }

            var scvmmInitializerPath = Path.Combine(Utils.GetProcessAssemblyDirectoryName(), typeof(ScvmmAppDomainInitializer).Assembly.FullName.Split(',')[0] + ".dll");

            // The init timeout tweak goes through OrIfIntMin with 30 here, while
            // SetServicesForProxy passes 50 for the same tweak.
            wrappedDomain.CreateWrappedObject(typeof(ScvmmAppDomainInitializer).FullName, scvmmInitializerPath, new object[]
                {
                    Tweaks.GetTweaksStore().GetDynamicIntValues(),
                    Tweaks.GetTweaksStore().GetDynamicLongValues(),
                    Tweaks.GetTweaksStore().GetDynamicDoubleValues(),
                    Tweaks.GetTweaksStore().GetDynamicStringValues()
                },
                Tweaks.Get<ZTweaksRepository>().ScvmmAppDomainInitTimeoutInSec.OrIfIntMin(30),
                "Failed to initialize appDomain (tweaks loading) due to timeout", typeof(ScvmmAppDomainInitializer));

            s_needScvmmDllCopy = false;
        }

        /// <summary>
        /// Creates the AgentSiteServiceInitializer in the same domain. ScvmmProxyProvider later
        /// looks it up by type full name to return its AgentSiteService to callers.
        /// </summary>
        private static void SetServicesForProxy(AppDomainWrapper domainWrapper, ScvmmProxy proxy, int webServerPort, IHostScriptPolicy policy, IFileRepository fileRepository, string appName)
        {
            var agentSiteServiceInitializerPath = Path.Combine(Utils.GetProcessAssemblyDirectoryName(), typeof(AgentSiteServiceInitializer).Assembly.FullName.Split(',')[0] + ".dll");
            var agentSiteService = ((domainWrapper.CreateWrappedObject(typeof(AgentSiteServiceInitializer).FullName, agentSiteServiceInitializerPath, new object[] { webServerPort },
                Tweaks.Get<ZTweaksRepository>().ScvmmAppDomainInitTimeoutInSec.OrIfIntMin(50),
                "Failed to open agent site service due to timeout", typeof(AgentSiteServiceInitializer)) as AgentSiteServiceInitializer).AgentSiteService);
            // The file repository is set before either agent service is initialized.
            proxy.SetFileRepository(fileRepository);
            // The tweak is read on every call, so a changed value affects the next proxy created.
            if (Tweaks.Get<ZTweaksRepository>().PublishGuiUsingWebApi.Value)
            {
                proxy.InitializeAgentWebApiService(agentSiteService, policy, appName);
            }
            else
            {
                proxy.InitializeAgentWcfService(agentSiteService, policy, appName);    
            }
        }
    }
}
