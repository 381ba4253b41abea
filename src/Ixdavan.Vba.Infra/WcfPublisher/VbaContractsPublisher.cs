using System;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.VbaComm.Flr;

namespace Ixdavan.Vba.Infra.WcfPublisher
{
    /// <summary>
    /// Publishes the appliance's contracts over WCF (basic HTTP) on the VbaPort tweak's port, each
    /// at http://{host}:{port}/{contract name}.
    /// </summary>
    public class VbaContractsPublisher
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public ServiceHost PublishFlrControllerContract(IVbaFlrController flrController)
        {
            return PublishContract<IVbaFlrController>(flrController);
        }

        /// <summary>
        /// Opens a host serving every call with the given instance.
        /// </summary>
        public ServiceHost PublishContract<TContract>(TContract service)
        {
            var address = new Uri($"http://localhost:{Tweaks.Get<ZTweaksRepository>().VbaPort.Value}/{typeof(TContract).Name}");
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), address);
            host.Open();
            s_logger.Info("Published {0} at {1}", typeof(TContract).Name, address);
            return host;
        }
    }
}
