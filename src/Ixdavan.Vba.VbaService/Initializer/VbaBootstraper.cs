/*
 * Wires the service's components into Unity containers and starts them in a fixed order. The
 * constructor creates a child container for internal components and loads tweaks into the parent
 * before anything else. Register puts a repository factory and a set of singleton initializers
 * into the child, resolves them and calls each one's Register. Start resolves the same instances
 * and starts them, then starts a log monitor, optionally publishes several managers over a Web API
 * host, and logs build information. Stop disposes that host and stops the JflrInitializer.
 */
using Unity;
using Unity.Lifetime;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.Hosting;
using Ixdavan.Infra.Storage;
using Ixdavan.Infra.Storage.Configuration;
using Ixdavan.Infra.Unity;
using Ixdavan.Vba.BlocksCache;
using Ixdavan.Vba.Engines.Download;
using Ixdavan.Vba.Engines.Scanning;
using Ixdavan.Vba.Infra.WebApiPublisher;
using Ixdavan.Vba.Managers.GuestContent;
using Ixdavan.Vba.Managers.JflrVmBased;
using Ixdavan.Vba.Managers.Search;
using Ixdavan.Vba.Stores.FileSystems;
using Ixdavan.Vba.Stores.Index;
using Ixdavan.VbaComm.ServiceContract;
using Ixdavan.Storage.Factory;

namespace Ixdavan.Vba.VbaService.Initializer
{
    public class VbaBootstraper : BaseUnityInitializer
    {
        private readonly IUnityContainer m_globalContainer;
        /// <summary>
        /// As a child of the global container, this one sees the parent's registrations, while
        /// anything registered only here stays invisible to the parent.
        /// </summary>
        private readonly IUnityContainer m_internalContainer;
        private WebHost m_webApiVbaServicesHost;

        public VbaBootstraper(IUnityContainer unityContainer) : 
            base(unityContainer)
        {
            m_globalContainer = unityContainer;

            m_internalContainer = m_globalContainer.CreateChildContainer();

            // This has to run before Register, because JflrInitializer's constructor and Start
            // both read tweak values from the static store filled here.
            TweakInitializer.InitTweak(m_globalContainer);
        }

        public override void Register()
        {
            var repositoryFactory = GetRepositoryFactory();

            // A component resolved from the child that asks for IUnityContainer receives the
            // global container, not the child.
            m_internalContainer.RegisterInstance(typeof(IUnityContainer), m_globalContainer);
            m_internalContainer.RegisterInstance(typeof(IRepositoryFactory), repositoryFactory);
            m_globalContainer.RegisterInstance(typeof(IRepositoryFactory), repositoryFactory);

            // The lifetime manager makes a singleton per container, so resolving JflrInitializer
            // from the global container would build a second instance. The child's instance is the
            // one created in Register and reused by Start and Stop.
            m_internalContainer.RegisterType<JflrInitializer>(
                new ContainerControlledLifetimeManager());
            m_globalContainer.RegisterType<JflrInitializer>(
                new ContainerControlledLifetimeManager());

            m_internalContainer.RegisterType<IndexInitializer>(
                new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<FileSystemAccessorInitializer>(new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<DownloadEngineInitializer>(
                new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<ScanningEngineInitializer>(
                new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<ContentManagerInitializer>(
                new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<SearchManagerInitializer>(
                new ContainerControlledLifetimeManager());
            m_internalContainer.RegisterType<JflrVmBasedManagerInitializer>(
                new ContainerControlledLifetimeManager());

            m_internalContainer.RegisterType<ObsoleteLogMonitor>(
                new ContainerControlledLifetimeManager());

            // Resolving JflrInitializer runs its constructor, which is where all of its setup
            // happens; its Register does nothing, so unlike the others it is not called.
            var jflrInitializer = m_internalContainer.Resolve<JflrInitializer>();
            
            var downloadEngineInitializer= m_internalContainer.Resolve<DownloadEngineInitializer>();
            downloadEngineInitializer.Register();

            var indexInitializer = m_internalContainer.Resolve<IndexInitializer>();
            indexInitializer.Register();
            
            var fileSystemAccessorInitializer= m_internalContainer.Resolve<FileSystemAccessorInitializer>();
            fileSystemAccessorInitializer.Register();
            
            var scanningEngineInitializer = m_internalContainer.Resolve<ScanningEngineInitializer>();
            scanningEngineInitializer.Register();

            var contentManagerInitializer = m_internalContainer.Resolve<ContentManagerInitializer>();
            contentManagerInitializer.Register();

            var searchManagerInitializer = m_internalContainer.Resolve<SearchManagerInitializer>();
            searchManagerInitializer.Register();

            var jflrVmBasedManagerInitializer = m_internalContainer.Resolve<JflrVmBasedManagerInitializer>();
            jflrVmBasedManagerInitializer.Register();
        }

        /// <summary>
        /// Virtual, so a subclass can supply another factory; this one reads the persistent storage
        /// properties and uses the Infra schema.
        /// </summary>
        protected virtual IRepositoryFactory GetRepositoryFactory()
        {
            IStorageProperties storageProperties = PersistentStorageProperties.Read();

            var repositoryFactory = new RepositoryFactory(storageProperties, SchemaType.Infra);

            return repositoryFactory;
        }

        public override void Start()
        {
            // Each Resolve returns the singleton built during Register, which must therefore have
            // run first; JflrInitializer is started before the managers.
            m_internalContainer.Resolve<JflrInitializer>().Start();

            m_internalContainer.Resolve<ContentManagerInitializer>().Start();
            m_internalContainer.Resolve<SearchManagerInitializer>().Start();
            m_internalContainer.Resolve<IndexInitializer>().Start();
            m_internalContainer.Resolve<JflrVmBasedManagerInitializer>().Start();
            m_internalContainer.Resolve<FileSystemAccessorInitializer>().Start();

            var obsoleteLogMonitor = m_internalContainer.Resolve<ObsoleteLogMonitor>();
            obsoleteLogMonitor.Start();

            // When this tweak is true, JflrInitializer registered its controller instead of
            // opening WCF hosts, and the Web API host built here publishes a controller alongside
            // the managers.
            if (Tweaks.Get<ZTweaksRepository>().PublishVbaServicesUsingWebApi.Value)
            {
                PublishVbaServicesOverWebApi();
            }

            PrintBuildInfo();
        }

        public void Stop()
        {
            // The host is null when the Web API path was not taken, hence the null-conditional; it
            // is disposed before the JflrInitializer is stopped.
            m_webApiVbaServicesHost?.Dispose();
            m_internalContainer.Resolve<JflrInitializer>().Stop();
        }

        private static void PrintBuildInfo()
        {
            HighlightLogInfo($"DON'T PANIC\tInitializing - branch {GitInfo.Branch}, "                
                    + $"commit number is {GitInfo.CommitNumber}, build date {GitInfo.BuildDate}, build time {GitInfo.BuildTime}, "
                    + $"build user {GitInfo.BuildUser}, build machine {GitInfo.ComputerName}");
        }

        private static void HighlightLogInfo(string message, params object[] args)
        {
            // A line of forty asterisks above and below makes the message stand out in the log.
            var delimeterString = new string('*', 40);
            s_logger.Info(delimeterString);
            s_logger.Info(message, args);
            s_logger.Info(delimeterString);
        }
        
        private void PublishVbaServicesOverWebApi()
        {
            s_logger.Debug("Publish VBA services over WebApi");
            var servicePublisher = new VbaServicesPublisherWebApi();
            RegisterVbaServices(servicePublisher);
            m_webApiVbaServicesHost = servicePublisher.CreateAndStartServices();
        }

        private void RegisterVbaServices(VbaServicesPublisherWebApi servicePublisher)
        {
            // Each service is resolved from the child container and paired with a base address
            // read from the tweaks at registration time; the host is created once, so a later
            // address change does not affect the running host.
            var contentManager = m_internalContainer.Resolve<IContentManager>();
            servicePublisher.RegisterVbaService(
                typeof(IContentManager),
                contentManager,
                Tweaks.Get<ZTweaksRepository>().VbaContentControllerBaseAddress.Value);

            var searchManager = m_internalContainer.Resolve<ISearchManager>();
            servicePublisher.RegisterVbaService(
                typeof(ISearchManager),
                searchManager,
                Tweaks.Get<ZTweaksRepository>().VbaSearchControllerBaseAddress.Value);

            var jflrVmBasedManager = m_internalContainer.Resolve<IJflrVmBasedManager>();
            servicePublisher.RegisterVbaService(
                typeof(IJflrVmBasedManager),
                jflrVmBasedManager,
                Tweaks.Get<ZTweaksRepository>().VbaJflrVmBaseAddress.Value);

            // The same resolved manager object is published a second time, under
            // IJFlrDownloadManager and at its own address.
            servicePublisher.RegisterVbaService(
                typeof(IJFlrDownloadManager),
                jflrVmBasedManager,
                Tweaks.Get<ZTweaksRepository>().VbaJflrDownloadAddress.Value);

            var vbaFlrController = m_internalContainer.Resolve<Ixdavan.VbaComm.Flr.IVbaFlrController>();

            servicePublisher.RegisterVbaService(
                typeof(Ixdavan.VbaComm.Flr.IVbaFlrController),
                vbaFlrController,
                Tweaks.Get<ZTweaksRepository>().VbaFlrControllerBaseAddress.Value);
        }
    }
}
