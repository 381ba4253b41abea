using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Vba.Stores.FileSystems
{
    /// <summary>
    /// Sets up the appliance's file-system accessor; it has nothing to register yet.
    /// </summary>
    public class FileSystemAccessorInitializer : BaseUnityInitializer
    {
        public FileSystemAccessorInitializer(IUnityContainer container) : base(container)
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
