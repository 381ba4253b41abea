/*
 * Logs exceptions thrown by WCF service operations. As a service behavior, it adds itself as error
 * handler to the host's channel dispatchers. WCF then passes each unhandled operation error to
 * HandleError, and the fault reply is left as WCF builds it.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Communication.WCF
{
    /// <summary>
    /// Logs every exception a published service's operations throw, before WCF turns it into a fault.
    /// </summary>
    public class WebServicesBehavior : IServiceBehavior, IErrorHandler
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Entries are typed as ChannelDispatcherBase, so the as-cast skips any other kind
            // instead of throwing.
            foreach (var channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                (channelDispatcher as ChannelDispatcher)?.ErrorHandlers.Add(this);
            }
        }

        public bool HandleError(Exception error)
        {
            s_logger.Error(error, "Web service operation failed: {0}", error.Message);
            // Returning false tells WCF the error is not handled, so WCF's own handling of the
            // session and instance goes on.
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
        }
    }
}
