/*
 * Hooks the guest content service into the Unity container through the shared initializer base;
 * only Register does any work.
 */
using Unity;
using Ixdavan.Infra.Unity;
using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.GuestContent
{
    /// <summary>
    /// Registers the guest content manager as the one IContentManager.
    /// </summary>
    public class ContentManagerInitializer : BaseUnityInitializer
    {
        public ContentManagerInitializer(IUnityContainer container) : base(container)
        {
        }

        public override void Register()
        {
            RegisterTypeAsSingleton<IContentManager, ContentManager>();
        }

        /// <summary>
        /// Left empty because the content manager has no start-up step after registration.
        /// </summary>
        public override void Start()
        {
        }
    }
}
