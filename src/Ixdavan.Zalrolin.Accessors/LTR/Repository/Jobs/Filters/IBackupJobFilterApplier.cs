/*
 * Declares the filtering contract that LtrRepositoryAccessorInitializer binds to
 * BackupJobFilterApplier.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;

public interface IBackupJobFilterApplier
{
    List<VpgBackupJobInfo> GetFilteredCopies(BackupJobFilterArgs filterArgs, List<VpgBackupJobInfo> jobs);

    /// <summary>
    /// Keys whose filtered list ends up empty are absent from the result.
    /// </summary>
    Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetFilteredCopies(BackupJobFilterArgs filterArgs, Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> jobsDictionary);
}
