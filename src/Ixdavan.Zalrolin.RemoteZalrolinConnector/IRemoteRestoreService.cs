/*
 * Declares a WCF contract, on top of IPing, for starting a restore from a repository and a backup
 * job.
 */
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Restore.Settings;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Exposed over WCF; failures reach the caller as IxdavanException faults.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteRestoreService : IPing
    {
        /// <summary>
        /// Returns a CommandTaskIdentifier rather than any restore result.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier Restore(RestoreSettings restoreSettings, RepositoryIdentifier repositoryIdentifier,
            BackupJobIdentifier backupJobIdentifier);
    }
}
