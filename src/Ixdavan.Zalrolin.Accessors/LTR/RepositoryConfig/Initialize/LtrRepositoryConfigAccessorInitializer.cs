/*
 * Registers RepositoriesStore as the single shared IRepositoriesStore in the Unity container;
 * Start does nothing.
 */
using Unity;
using Ixdavan.Infra.Unity;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig.Initialize
{
	public class LtrRepositoryConfigAccessorInitializer : BaseUnityInitializer
	{
		public LtrRepositoryConfigAccessorInitializer(IUnityContainer container) : base(container)
		{ }

		public override void Register()
		{
			RegisterTypeAsSingleton<IRepositoriesStore, RepositoriesStore>();
        }

		public override void Start()
		{
		}
	}
}
