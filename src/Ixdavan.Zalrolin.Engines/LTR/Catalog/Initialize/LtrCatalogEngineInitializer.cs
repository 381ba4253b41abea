/*
 * Registers the catalog engine with the Unity container as a singleton so all consumers share one
 * instance.
 */
using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Zalrolin.Engines.LTR.Catalog.Initialize
{
    public class LtrCatalogEngineInitializer : BaseUnityInitializer
    {
        public LtrCatalogEngineInitializer(IUnityContainer unityContainer) : base(unityContainer)
        {
        }

        public override void Register()
        {
            RegisterTypeAsSingleton<ICatalogEngine, CatalogEngine>();
        }

        /// <summary>
        /// Nothing needs starting, as the engine keeps no runtime state.
        /// </summary>
        public override void Start()
        {
        }
    }
}
