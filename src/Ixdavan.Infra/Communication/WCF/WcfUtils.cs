using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Communication.WCF
{
    /// <summary>
    /// Publishes service objects as WCF services and closes their hosts.
    /// </summary>
    public static class WcfUtils
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Opens a host for the single service object at the address, with one endpoint of the
        /// contract on the factory's binding. When validateContract is set, the contract's namespace
        /// must be the product's (contractNamespace). The host serves the object itself for every call.
        /// </summary>
        public static ServiceHost PublishServices(
            object service,
            string address,
            Type contractType,
            IBindingFactory bindingFactory,
            string contractNamespace,
            bool validateContract,
            List<IServiceBehavior> behaviors,
            bool includeExceptionDetailInFaults,
            string processDirectory)
        {
            var host = new ServiceHost(service, new Uri(address));
            var endpoint = host.AddServiceEndpoint(contractType, bindingFactory.CreateBinding(), string.Empty);
            if (validateContract && endpoint.Contract.Namespace != contractNamespace)
            {
                throw new InvalidOperationException(string.Format("Contract {0} has namespace {1}, not {2}", contractType.FullName, endpoint.Contract.Namespace, contractNamespace));
            }

            var serviceBehavior = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            serviceBehavior.InstanceContextMode = InstanceContextMode.Single;
            serviceBehavior.ConcurrencyMode = ConcurrencyMode.Multiple;
            var debugBehavior = host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null)
            {
                debugBehavior = new ServiceDebugBehavior();
                host.Description.Behaviors.Add(debugBehavior);
            }
            debugBehavior.IncludeExceptionDetailInFaults = includeExceptionDetailInFaults;
            foreach (var behavior in behaviors ?? new List<IServiceBehavior>())
            {
                host.Description.Behaviors.Add(behavior);
            }

            host.Open();
            s_logger.Info("Published {0} at {1} (process directory {2})", contractType.Name, address, processDirectory ?? Utils.GetProcessAssemblyDirectoryName());
            return host;
        }

        /// <summary>
        /// Closes the host, or aborts it when closing fails; a null host is ignored.
        /// </summary>
        public static void SafeCloseServiceHost(ServiceHost host)
        {
            if (host == null)
            {
                return;
            }

            try
            {
                host.Close();
            }
            catch (Exception e)
            {
                s_logger.Warn(e, "Closing the service host failed; aborting it");
                host.Abort();
            }
        }
    }
}
