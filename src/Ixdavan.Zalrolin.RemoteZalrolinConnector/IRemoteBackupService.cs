/*
 * WCF contract for starting or aborting a backup of a protection group on the peer site. It
 * extends IPing, so the same endpoint also answers pings.
 */
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Backup actions run on the peer site, with failures returned as IxdavanException faults.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteBackupService : IPing
    {
        /// <summary>
        /// Returns the identifier of the command task the backup action runs as, not the outcome of
        /// the backup itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        CommandTaskIdentifier BackupVPG(ProtectionGroupIdentifier identifier, BackupJobActionType actionType);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]        
        void AbortBackupProcess(ProtectionGroupIdentifier identifier);
    }
}
