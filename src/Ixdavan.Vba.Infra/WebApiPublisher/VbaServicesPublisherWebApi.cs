using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.SelfHost;
using Ixdavan.Infra.Communication.Hosting;
using Ixdavan.Infra.Log;

namespace Ixdavan.Vba.Infra.WebApiPublisher
{
    /// <summary>
    /// Publishes the appliance's services over Web API self-host, each at its own base address:
    /// GET or POST {base address}/{operation}?{parameter}={value} calls the operation of the
    /// service's contract on the registered instance.
    /// </summary>
    public class VbaServicesPublisherWebApi
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public const string ServiceProperty = "VbaService";
        public const string ContractProperty = "VbaServiceContract";

        private const int c_maxConcurrentRequests = 4;

        private readonly List<HttpSelfHostConfiguration> m_configurations = new List<HttpSelfHostConfiguration>();

        public void RegisterVbaService(Type contractType, object instance, string baseAddress)
        {
            // Under Mono each request a server waits for holds a thread-pool thread, and the
            // default (100 a processor) starves the pool; a few at a time serve these services.
            var configuration = new HttpSelfHostConfiguration(baseAddress) { MaxConcurrentRequests = c_maxConcurrentRequests };
            configuration.Properties[ServiceProperty] = instance;
            configuration.Properties[ContractProperty] = contractType;
            configuration.Routes.MapHttpRoute("VbaService", "{operation}", new { controller = "VbaService" });
            m_configurations.Add(configuration);
        }

        /// <summary>
        /// Opens a server for each registered service; the returned host closes them.
        /// </summary>
        public WebHost CreateAndStartServices()
        {
            var servers = new List<HttpSelfHostServer>();
            foreach (var configuration in m_configurations)
            {
                var server = new HttpSelfHostServer(configuration);
                server.OpenAsync().Wait();
                s_logger.Info("Published {0} at {1}", ((Type)configuration.Properties[ContractProperty]).Name, configuration.BaseAddress);
                servers.Add(server);
            }

            return new WebHost(servers);
        }
    }
}
