/*
 * Register passes ISearchManager and SearchManager to the base class's singleton registration in
 * the Unity container, and Start has nothing to do.
 */
using Unity;
using Ixdavan.Infra.Unity;
using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.Search
{
    /// <summary>
    /// Registers the search manager as the one ISearchManager.
    /// </summary>
    public class SearchManagerInitializer : BaseUnityInitializer
    {
        public SearchManagerInitializer(IUnityContainer container) : base(container)
        {
        }

        public override void Register()
        {
            RegisterTypeAsSingleton<ISearchManager, SearchManager>();
        }

        public override void Start()
        {
        }
    }
}
