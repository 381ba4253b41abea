/*
 * Wires the long-term-retention repository accessors into the Unity container; Register binds each
 * interface or interface pair to an implementation through the base singleton helper, and Start
 * does nothing.
 */
using Unity;
using Ixdavan.Infra.Unity;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Ownership;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Initialize;

public class LtrRepositoryAccessorInitializer : BaseUnityInitializer
{
    public LtrRepositoryAccessorInitializer(IUnityContainer container) : base(container)
    {
    }

    public override void Register()
    {
        // The unauthorized and authorized job controllers sit behind separate interface pairs, so
        // consumers choose one by the interfaces they request.
        RegisterTypeAsSingleton<IUnauthorizedBackupJobControllerReader, IUnauthorizedBackupJobControllerWriter, BackupJobController>();

        RegisterTypeAsSingleton<IBackupJobControllerReader, IBackupJobControllerWriter, AuthorizedBackupJobController>();

        RegisterTypeAsSingleton<IBackupJobFilterApplier, BackupJobFilterApplier>();

        RegisterTypeAsSingleton<IOwnershipAccessor, OwnershipAccessor>();
    }

    public override void Start()
    {
    }
}
