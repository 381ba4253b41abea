using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Vba.Engines.Download
{
    /// <summary>
    /// Sets up the appliance's download engine; it has nothing to register yet.
    /// </summary>
    public class DownloadEngineInitializer : BaseUnityInitializer
    {
        public DownloadEngineInitializer(IUnityContainer container) : base(container)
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
