/*
 * Declares the catalog operations exposed to other components: retention-set construction for full
 * and incremental jobs, VPG listing, filtered job lookup and incrementals of a job.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Engines.LTR.Catalog
{
    public interface ICatalogEngine
    {
        /// <summary>
        /// Full jobs are sized with their incrementals; incrementals only with their own data.
        /// </summary>
        RetentionSetInfo CreateRetentionSetInfoForFull(VpgBackupJobInfo fullJob);

        RetentionSetInfo CreateRetentionSetInfoForIncremental(VpgBackupJobInfo job);

        List<LtrVpgInfo> GetLtrVpgs();

        Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(RepositoryIdentifier repositoryId,
            ProtectionGroupIdentifier vpgId, IxdavanOrganizationIdentifier zorgId);

        List<RetentionSetInfo> GetIncrementalsOfBackupJob(BackupJobIdentifier backupJobId);
    }
}
