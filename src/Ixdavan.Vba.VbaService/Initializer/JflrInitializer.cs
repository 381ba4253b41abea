/*
 * Builds an IVbaFlrController over a VbaVraConnectorsPool and publishes it in one of two ways. The
 * constructor derives a connection id from the host name and the configured port, creates the
 * pool, registers analytics and creates the controller. A tweak flag then picks the publishing
 * path: when true, the constructor registers the controller as an instance; when false, Start
 * opens WCF hosts for it and for the ping service. Stop aborts whichever hosts exist and stops
 * analytics.
 */
using System;
using System.ServiceModel;
using BlocksCache.Flr.FsSharp;
using Unity;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics.Analytics;
using Ixdavan.Infra.Storage;
using Ixdavan.Infra.Unity;
using Ixdavan.Vba.BlocksCache.Vra.Connector;
using Ixdavan.Vba.Infra.WcfPublisher;
using Ixdavan.Vba.VbaAnalytics;
using Ixdavan.Vba.VbaService.Controllers;
using Ixdavan.Vba.VbaService.Interfaces;
using Ixdavan.VbaComm.Flr;

namespace Ixdavan.Vba.VbaService.Initializer
{
    public class JflrInitializer : BaseUnityInitializer
    {
        private static readonly ZTweaksRepository s_tweaksRepository = Tweaks.Get<ZTweaksRepository>();

        private ServiceHost m_flrServiceHost;

        private ServiceHost m_pingServiceHost;

        private readonly VbaVraConnectorsPool m_vbaVraConnectorsPool;

        private readonly IVbaFlrController m_flrController;

        public JflrInitializer(
            IRepositoryFactory repositoryFactory,
            IUnityContainer unityContainer) : 
            base(unityContainer)
        {
            try
            {
                var vbaPort = Tweaks.Get<ZTweaksRepository>().VbaPort.Value;

                var connectionId = VbaVraConnectorsPool.CalculateConnectionId(System.Net.Dns.GetHostName(), vbaPort);
                
                m_vbaVraConnectorsPool = new VbaVraConnectorsPool(connectionId, repositoryFactory);
                
                VbaAnalyticsController.Instance.RegisterAnalytics();

                m_flrController = CreateDataMediator();

                if (s_tweaksRepository.PublishVbaServicesUsingWebApi.Value)
                {
                    RegisterInstance(m_flrController);
                }
            }
            catch (Exception e)
            {
                // Any failure in this block is logged and swallowed, so construction still
                // succeeds, and every field assigned after the failing step keeps its null
                // default.
                s_logger.Debug(e, "failed to initialized vba service");
            }
        }

        private IVbaFlrController CreateDataMediator()
        {
            return new FsSharpDataMediateController(m_vbaVraConnectorsPool);
        }

        public override void Register()
        {
        }

        public override void Start()
        {
            AnalyticsController.Controller.Start();
            
            if (!s_tweaksRepository.PublishVbaServicesUsingWebApi.Value)
            {
                s_logger.Debug("Publish VBA service IVbaFlrController over WCF");
                var wcfPublisher = new VbaContractsPublisher();
                m_flrServiceHost = wcfPublisher.PublishFlrControllerContract(m_flrController);
                m_pingServiceHost = wcfPublisher.PublishContract<IVbaPing>(new VbaPingService());
            }
        }

        public void Stop()
        {
            // The hosts are null when the flag chose registration or when Start never ran, hence
            // the null-conditional calls; Abort closes a host without waiting for calls still in
            // progress.
            m_flrServiceHost?.Abort();
            m_pingServiceHost?.Abort();
            
            AnalyticsController.Controller.Stop();
        }
    }
}
