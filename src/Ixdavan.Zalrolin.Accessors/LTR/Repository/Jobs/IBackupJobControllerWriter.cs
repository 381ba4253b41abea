/*
 * Declares the mutating side of the backup job controller: adding a job under a protection group,
 * changing an expiry date, deleting one job or all of a repository's jobs, and recording a volume
 * job's data pool.
 */
using System;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs;

public interface IBackupJobControllerWriter
{
    void Add(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob);

    void UpdateBackupSetExpiryDate(BackupJobIdentifier identifier, DateTime expiryDateUtc);

    void Delete(BackupJobIdentifier identifier);

    void DeleteAssociatedJobs(RepositoryIdentifier identifier);

    void UpdateVolumeBackupJobDataPoolId(VolumeBackupJobIdentifier volumeBackupJobId, DssDataPoolIdentifier dataPoolId);
}
