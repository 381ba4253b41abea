using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Vba.Stores.Index
{
    /// <summary>
    /// Sets up the appliance's index store; it has nothing to register yet.
    /// </summary>
    public class IndexInitializer : BaseUnityInitializer
    {
        public IndexInitializer(IUnityContainer container) : base(container)
        {
        }

        public override void Register()
        {
        }

        public override void Start()
        {
        }
    }
}
