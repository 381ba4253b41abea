using System;
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// Stored VPG backup jobs with their VM and volume jobs, each level apart: the VPG jobs come
    /// without VMs and the VM jobs without volumes.
    /// </summary>
    public interface IBackupJobStorageRepository
    {
        Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAll();

        IList<VmBackupJobInfo> GetAll(BackupJobIdentifier parentIdentifier);

        IList<VolumeBackupJobInfo> GetAll(VmBackupJobIdentifier parentIdentifier);

        /// <summary>
        /// Stores the job, its VMs and their volumes together; an id already stored fails it all.
        /// </summary>
        void Add(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob);

        void UpdateExpiryDate(BackupJobIdentifier identifier, DateTime expiryDateUtc);

        void UpdateDataPoolId(VolumeBackupJobIdentifier identifier, DssDataPoolIdentifier dataPoolId);

        void DeleteAll(List<VolumeBackupJobIdentifier> identifiers);

        void DeleteAll(List<VmBackupJobIdentifier> identifiers);

        void DeleteAll(List<BackupJobIdentifier> identifiers);
    }
}
