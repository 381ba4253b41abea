using Unity;
using Ixdavan.Infra.Unity;
using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.JflrVmBased
{
    /// <summary>
    /// Registers the VM-based file-level restore manager, one instance serving IJflrVmBasedManager and IJFlrDownloadManager.
    /// </summary>
    public class JflrVmBasedManagerInitializer : BaseUnityInitializer
    {
        public JflrVmBasedManagerInitializer(IUnityContainer container) : base(container)
        {
        }

        public override void Register()
        {
            RegisterTypeAsSingleton<IJflrVmBasedManager, IJFlrDownloadManager, JflrVmBasedManager>();
        }

        public override void Start()
        {
        }
    }
}
