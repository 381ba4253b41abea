/*
 * Declares the read side of the backup job controller: lookups of backup job records by protection
 * group, VPG name, repository, job identifier or date range, plus derived queries such as error
 * types and event descriptions. The initializer binds it, together with
 * IBackupJobControllerWriter, to AuthorizedBackupJobController. BackupJobController is reached
 * only through the separate unauthorized interfaces.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Infra.DataStructures.Ranges;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs;

public interface IBackupJobControllerReader
{
    Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(IEnumerable<ProtectionGroupIdentifier> identifiers);
    List<VpgBackupJobInfo> GetAllJobs(ProtectionGroupIdentifier identifier, BackupJobFilterArgs filterArgs = null);
    Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(string vpgName);
    Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(BackupJobFilterArgs filterArgs = null);
    IEnumerable<VpgBackupJobInfo> GetAllJobs(RepositoryIdentifier repositoryIdentifier);
    List<VpgBackupJobInfo> GetAllFinishedJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to);
    /// <summary>
    /// When omitted, before takes default(DateTime) and withActionType takes null.
    /// </summary>
    VpgBackupJobInfo GetLastFullJob(ProtectionGroupIdentifier identifier, DateTime before = default, BackupJobActionType? withActionType = default);
    List<ProtectionGroupIdentifier> GetAllVpgs();
    int GetCountOfBackupsJobsForRepository(RepositoryIdentifier identifier);
    bool HasAssociatedStartedJobs(RepositoryIdentifier identifier);
    List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to);
    List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime to);
    List<VpgBackupJobInfo> GetFailedBackups(ProtectionGroupIdentifier identifier);
    List<VpgBackupJobInfo> GetAbortedBackups(ProtectionGroupIdentifier identifier);
    VpgBackupJobInfo GetJob(BackupJobIdentifier identifier);
    bool Exists(BackupJobIdentifier identifier);
    /// <summary>
    /// Error types are computed separately for a whole VPG job and for one VM job within it, each
    /// keyed by its own identifier type.
    /// </summary>
    BackupJobErrorType CalculateVpgBackupJobErrorType(BackupJobIdentifier identifier);
    BackupJobErrorType CalculateVmBackupJobErrorType(VmBackupJobIdentifier identifier);
    string GetBackupJobEventDescription(BackupJobIdentifier identifier, VpgBackupJobStatusType backupStatus);
    Dictionary<LtrVmIdentifier, HashSet<LtrVmVpgInfo>> GetVmsBackups();
    List<LtrVmBackupInfo> GetAllBackupsOfVmByDateRange(LtrVmIdentifier ltrVmId, DateRange dateRange);
    /// <summary>
    /// Takes the same optional BackupJobFilterArgs as GetAllJobs, which is null when omitted.
    /// </summary>
    List<VpgBackupJobInfo> GetIncrementalsOfBackupJob(BackupJobIdentifier backupJobIdentifier, BackupJobFilterArgs filterArgs = null);
}
