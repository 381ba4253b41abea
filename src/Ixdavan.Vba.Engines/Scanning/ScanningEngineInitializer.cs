using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Vba.Engines.Scanning
{
    /// <summary>
    /// Sets up the appliance's scanning engine; it has nothing to register yet.
    /// </summary>
    public class ScanningEngineInitializer : BaseUnityInitializer
    {
        public ScanningEngineInitializer(IUnityContainer container) : base(container)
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
