/*
 * Gives component initializers a Unity container and helpers that register instances and
 * singletons in it. Subclasses implement Register and Start. The singleton helpers use a
 * container-controlled lifetime, so every resolve of a registration returns the same object.
 */
using Unity;
using Unity.Lifetime;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Unity
{
    /// <summary>
    /// Base of the initializers that register a component's classes in the container and then
    /// start them.
    /// </summary>
    public abstract class BaseUnityInitializer
    {
        protected static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        protected BaseUnityInitializer(IUnityContainer container)
        {
            Container = container;
        }

        protected IUnityContainer Container { get; }

        public abstract void Register();

        public abstract void Start();

        protected void RegisterInstance<T>(T instance)
        {
            Container.RegisterInstance(instance);
        }

        protected void RegisterTypeAsSingleton<TInterface, TImplementation>() where TImplementation : TInterface
        {
            Container.RegisterType<TInterface, TImplementation>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// One instance serves both interfaces.
        /// </summary>
        protected void RegisterTypeAsSingleton<TInterface1, TInterface2, TImplementation>()
            where TImplementation : TInterface1, TInterface2
        {
            // Only the implementation gets the singleton lifetime. Both interfaces are then mapped
            // through factories that resolve it, so they share one object instead of getting a
            // separate singleton for each interface registration.
            Container.RegisterType<TImplementation>(new ContainerControlledLifetimeManager());
            Container.RegisterFactory<TInterface1>(container => container.Resolve<TImplementation>());
            Container.RegisterFactory<TInterface2>(container => container.Resolve<TImplementation>());
        }
    }
}
