/*
 * Builds retention-set and VPG listings for a backup catalog by joining job records from the job
 * controller reader with protection-group storage, repository names and data-pool ownership.
 * Retention-set info for a full job adds up its own written data, its base-chain data and the data
 * of its visible incrementals, while an incremental carries only its own size. The VPG listing
 * merges recovery VPGs with backup settings from storage with catalog VPGs that have at least one
 * visible job owned by the local site. A visible job is one with Successful or PartiallySuccessful
 * status that is unexpired, and every job query here except the name lookup for a missing VPG uses
 * that filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Ownership;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig;
using Ixdavan.Zalrolin.Accessors.Tenants;
using Ixdavan.Zalrolin.Accessors.Vpg;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Engines.LTR.Catalog
{
    /// <summary>
    /// Holds only readonly injected dependencies and a static logger, so one instance serves every
    /// call without per-call state.
    /// </summary>
    internal class CatalogEngine : ICatalogEngine
    {
        private readonly IBackupJobControllerReader m_backupJobControllerReader;
        private readonly IRepositoriesStore m_repositoriesStore;
        private readonly IProtectionGroupStorage m_protectionGroupStorage;
        private readonly IZalrolinIxdavanOrganizationReader m_zalrolinIxdavanOrganizationReader;
        private readonly IOwnershipAccessor m_ownershipAccessor;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public CatalogEngine(IBackupJobControllerReader backupJobControllerReader,
            IRepositoriesStore repositoriesStore,
            IProtectionGroupStorage protectionGroupStorage,
            IZalrolinIxdavanOrganizationReader zalrolinIxdavanOrganizationReader,
            IOwnershipAccessor ownershipAccessor)
        {
            m_repositoriesStore = repositoriesStore;
            m_protectionGroupStorage = protectionGroupStorage;
            m_zalrolinIxdavanOrganizationReader = zalrolinIxdavanOrganizationReader;
            m_ownershipAccessor = ownershipAccessor;
            m_backupJobControllerReader = backupJobControllerReader;
        }

        /// <summary>
        /// Sizes an incremental by its own written bytes only. Inconsistent input is logged but
        /// never rejected, so a result is always returned.
        /// </summary>
        public RetentionSetInfo CreateRetentionSetInfoForIncremental(VpgBackupJobInfo job)
        {
            ulong? actualRetentionSetSizeInBytes = job.GetActualDataWrittenInBytes();
            var totalDataWrittenInBytesInBaseBackupsChain = job.GetTotalDataWrittenInBytesInBaseBackupsChain();

            if (job.IntendedBackupMethod == BackupMethod.FullBackup)
            {
                s_logger.Error($"Intended Full backup is treated as Incremental: {job}");
            }

            // Only an explicit 0 is reported; a null base-chain total passes without a log entry.
            if (totalDataWrittenInBytesInBaseBackupsChain == 0)
            {
                s_logger.Error($"Found incremental backup with {nameof(VpgBackupJobInfo.TotalDataWrittenInBytesInBaseBackupsChain)} equal to 0: {job}");
            }

            // Aggregated size and incremental count are passed as 0 rather than null, so an
            // incremental always reports 0 aggregated bytes.
            return CreateRetentionSetInfoFromJob(job, BackupMethod.IncrementalBackup, actualRetentionSetSizeInBytes, 0, 0);
        }

        public RetentionSetInfo CreateRetentionSetInfoForFull(VpgBackupJobInfo job)
        {
            ulong? actualRetentionSetSizeInBytes = job.GetActualDataWrittenInBytes();
            var totalDataWrittenInBytesInBaseBackupsChain = job.GetTotalDataWrittenInBytesInBaseBackupsChain();

            // Logs when the base-chain total is a real non-zero value; that value is still added
            // into the size on the next step.
            if (totalDataWrittenInBytesInBaseBackupsChain is not (null or 0))
            {
                s_logger.Error($"Found full backup with {nameof(VpgBackupJobInfo.TotalDataWrittenInBytesInBaseBackupsChain)} different than 0: {job}");
            }

            // Example: own data 100 with base chain null gives 100; own 100 with base 40 gives
            // 140; both null stays null.
            actualRetentionSetSizeInBytes = SumNullableUlongs(actualRetentionSetSizeInBytes, totalDataWrittenInBytesInBaseBackupsChain);
            BackupJobFilterArgs filter = CreateVisibleJobsFilterArgs();
            // The visible filter means failed, cancelled or expired incrementals are neither
            // counted nor sized.
            var fullBackupIncrementals = m_backupJobControllerReader.GetIncrementalsOfBackupJob(job.BackupJobIdentifier, filter);

            int numOfIncrementals = fullBackupIncrementals?.Count ?? 0;
            ulong? incrementalsSizeInBytes = null;

            if (fullBackupIncrementals != null)
            {
                // Each incremental contributes its own written bytes; nulls are kept so the
                // summing helper can tell unknown from zero.
                var incrementalsDataWritten = fullBackupIncrementals.Select(incremental => incremental.GetActualDataWrittenInBytes()).ToArray();
                incrementalsSizeInBytes = SumNullableUlongs(incrementalsDataWritten);
            }

            // Example: full 100, incrementals [20, null, 30] gives incrementals 50 and aggregated
            // 150. With no incrementals the incremental sum is null, so aggregated equals the
            // full's own size.
            ulong? aggregatedSizeInBytes = SumNullableUlongs(actualRetentionSetSizeInBytes, incrementalsSizeInBytes);
            return CreateRetentionSetInfoFromJob(job, BackupMethod.FullBackup, actualRetentionSetSizeInBytes, aggregatedSizeInBytes, numOfIncrementals);
        }

        /// <summary>
        /// Storage entries come first in the result; whether a VPG listed by both sources collapses
        /// to one entry depends on LtrVpgInfo equality, since the two entries can differ in their
        /// flags.
        /// </summary>
        public List<LtrVpgInfo> GetLtrVpgs()
        {
            List<LtrVpgInfo> storageVpgs = GetStorageLtrVpgs();
            List<LtrVpgInfo> catalogVpgs = GetCatalogVpgs();
            return storageVpgs.Union(catalogVpgs).Distinct().ToList();
        }

        public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(RepositoryIdentifier repositoryId,
            ProtectionGroupIdentifier vpgId, IxdavanOrganizationIdentifier zorgId)
        {
            // Sentinel identifiers (None, Any) leave that field unfiltered, so passing all three
            // sentinels returns every visible job.
            BackupJobFilterArgs filter = CreateFilterArgs(repositoryId, vpgId, zorgId);
            Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> jobsDictionary = m_backupJobControllerReader.GetAllJobs(filter);
            // Ownership is applied after the query, so VPG keys whose jobs are all foreign
            // disappear from the result.
            jobsDictionary = TakeOnlyOwnedBackupJobs(jobsDictionary);
            return jobsDictionary;
        }

        public List<RetentionSetInfo> GetIncrementalsOfBackupJob(BackupJobIdentifier backupJobId)
        {
            BackupJobFilterArgs filter = CreateVisibleJobsFilterArgs();
            var jobInfos = m_backupJobControllerReader.GetIncrementalsOfBackupJob(backupJobId, filter);

            if (jobInfos.IsNullOrEmpty())
            {
                return new List<RetentionSetInfo>();
            }

            // Each incremental goes through the same mapping as single incrementals, so each may
            // log its own consistency errors.
            return jobInfos.Select(CreateRetentionSetInfoForIncremental).ToList();
        }

        /// <summary>
        /// Repository display name and VPG existence are read live on each call, while VPG and zorg
        /// names come from the job record, so they reflect the job's time, not the current state.
        /// </summary>
        private RetentionSetInfo CreateRetentionSetInfoFromJob(VpgBackupJobInfo job, BackupMethod backupMethod, ulong? actualRetentionSetSizeInBytes, ulong? aggregatedSizeInBytes, int numOfIncrementals)
        {
            string repositoryName = m_repositoriesStore.GetLocalRepository(job.TargetIdentifier).DisplayName;
            bool doesVpgExist = m_protectionGroupStorage.IsProtectionGroupExists(job.VpgId);

            var targetIdentifier = new NamedIdentifier<RepositoryIdentifier>(job.TargetIdentifier, repositoryName);
            var vpgIdentifier = new NamedIdentifier<ProtectionGroupIdentifier>(job.VpgId, job.VpgName);
            var zorg = new NamedIdentifier<IxdavanOrganizationIdentifier>(job.ZorgIdentifier, job.ZorgName);

            return new RetentionSetInfo(job.BackupJobIdentifier, backupMethod, vpgIdentifier, targetIdentifier, zorg, job.BackupStartTime, job.ExpiryDateUtc, job.BackupActionType, job.Status, job.WasAppConsistentCheckpointUsed, actualRetentionSetSizeInBytes, aggregatedSizeInBytes, numOfIncrementals, doesVpgExist);
        }

        /// <summary>
        /// Starts from the visible-jobs filter and narrows it only for identifiers that differ from
        /// their sentinel.
        /// </summary>
        private static BackupJobFilterArgs CreateFilterArgs(RepositoryIdentifier repositoryIdentifier,
            ProtectionGroupIdentifier protectionGroupIdentifier, IxdavanOrganizationIdentifier zorgIdentifier)
        {
            var filterArgs = CreateVisibleJobsFilterArgs();

            if (!repositoryIdentifier.Equals(RepositoryIdentifier.None))
            {
                filterArgs.WithRepositoryIdentifier(repositoryIdentifier);
            }

            if (!protectionGroupIdentifier.Equals(ProtectionGroupIdentifier.None))
            {
                filterArgs.WithVpgIdentifier(protectionGroupIdentifier);
            }

            if (!zorgIdentifier.Equals(IxdavanOrganizationIdentifier.Any))
            {
                filterArgs.WithZorgIdentifier(zorgIdentifier);
            }

            return filterArgs;
        }

        /// <summary>
        /// Shared by every filtered query in this class, so changing it changes what all listings
        /// and sizes include.
        /// </summary>
        private static BackupJobFilterArgs CreateVisibleJobsFilterArgs()
        {
            return new BackupJobFilterArgs()
                .WithStatus(new List<VpgBackupJobStatusType>
                    { VpgBackupJobStatusType.Successful, VpgBackupJobStatusType.PartiallySuccessful })
                .WithUnexpired();
        }

        /// <summary>
        /// Returns null only when every item is null, or when there are no items; otherwise nulls
        /// count as 0. Example: (null, 5, 7) gives 12, (null, null) gives null.
        /// </summary>
        private static ulong? SumNullableUlongs(params ulong?[] items)
        {
            if (items.All(i => i == null))
            {
                return null;
            }

            return items.Sum(i => i ?? 0);
        }

        /// <summary>
        /// Builds a new dictionary instead of editing the input; a VPG is kept only if at least one
        /// of its jobs is locally owned, and only those jobs are kept.
        /// </summary>
        private Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>
            TakeOnlyOwnedBackupJobs(
                Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> jobsDictionary)
        {
            var resultDictionary = new Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>();
            foreach (var keyToList in jobsDictionary)
            {
                // Despite its name this holds the list of owned jobs for one VPG.
                var job = keyToList.Value.Where(IsJobOwnedByLocalSite).ToList();
                if (job.Any())
                {
                    resultDictionary.Add(keyToList.Key, job);
                }
            }

            return resultDictionary;
        }

        /// <summary>
        /// With no known data pools, ownership falls back to whether the VPG still exists in local
        /// storage. Otherwise every pool must be owned by the local site in the target's store, so
        /// one foreign pool makes the whole job foreign.
        /// </summary>
        private bool IsJobOwnedByLocalSite(VpgBackupJobInfo job)
        {
            var poolIds = job.GetKnownDataPoolIds();
            if (!poolIds.Any())
            {
                return m_protectionGroupStorage.IsProtectionGroupExists(job.VpgId);
            }

            return poolIds.All(poolId => m_ownershipAccessor.IsDataPoolOwnedByLocalSiteInStore(job.TargetIdentifier, poolId));
        }

        private bool IsVpgHasJobsOwnedByLocalSite(ProtectionGroupIdentifier vpgIdentifier)
        {
            BackupJobFilterArgs filter = CreateVisibleJobsFilterArgs();
            var job = m_backupJobControllerReader.GetAllJobs(vpgIdentifier, filter);
            // True as soon as one visible job is owned; a VPG with no visible jobs yields false.
            return job.Any(IsJobOwnedByLocalSite);
        }

        private List<ProtectionGroupIdentifier> GetAllRecoveryVpgsWithLtrEnabled()
        {
            // Get all VPGs Ids that have VPG settings saved.
            // This will get us to all Recovery VPGs with backup settings.
            IEnumerable<ProtectionGroupIdentifier> vpgIds = m_protectionGroupStorage.GetAllProtectionGroupIdentifiers();
            // Settings are read once per recovery VPG in the next step, so storage is queried once
            // for the id list and again per VPG.
            List<ProtectionGroupIdentifier> protectionGroupIdentifiers =
                vpgIds.Where(vpgId => m_protectionGroupStorage.IsRecoveryProtectionGroup(vpgId)).ToList();

            // Make sure to return only VPGs with LTR enabled
            return protectionGroupIdentifiers
                .Where(vpgId => m_protectionGroupStorage.GetProtectionGroupSettings(vpgId).HasBackupSettings())
                .ToList();
        }

        /// <summary>
        /// Storage VPGs are listed even without any jobs and are always marked as existing; they
        /// are manageable only when a visible, locally owned job exists.
        /// </summary>
        private List<LtrVpgInfo> GetStorageLtrVpgs()
        {
            var result = new List<LtrVpgInfo>();
            List<ProtectionGroupIdentifier> ltrVpgIds = GetAllRecoveryVpgsWithLtrEnabled();

            foreach (var vpgId in ltrVpgIds)
            {
                bool hasOwnedJobs = IsVpgHasJobsOwnedByLocalSite(vpgId);
                result.Add(CreateLtrVpgInfo(vpgId, isVpgExists: true, hasManageableSets: hasOwnedJobs));
            }

            return result;
        }

        /// <summary>
        /// Catalog VPGs appear only when they have a visible, locally owned job, which is why each
        /// is marked manageable; existence is checked separately because the VPG may have been
        /// removed from storage.
        /// </summary>
        private List<LtrVpgInfo> GetCatalogVpgs()
        {
            var catalogVpgs = new List<LtrVpgInfo>();
            List<ProtectionGroupIdentifier> catalogVpgIds = m_backupJobControllerReader.GetAllVpgs();

            foreach (var vpgId in catalogVpgIds)
            {
                if (!IsVpgHasJobsOwnedByLocalSite(vpgId))
                {
                    continue;
                }

                bool isVpgExists = m_protectionGroupStorage.IsProtectionGroupExists(vpgId);
                catalogVpgs.Add(CreateLtrVpgInfo(vpgId, isVpgExists: isVpgExists, hasManageableSets: true));
            }

            return catalogVpgs;
        }

        /// <summary>
        /// Names come from storage for existing VPGs and from the catalog otherwise. Callers here
        /// reach the catalog branch only for VPGs that just passed the owned-jobs check.
        /// </summary>
        private LtrVpgInfo CreateLtrVpgInfo(ProtectionGroupIdentifier vpgId, bool isVpgExists, bool hasManageableSets)
        {
            string vpgName;
            string zorgName;

            if (isVpgExists)
            {
                vpgName = m_protectionGroupStorage.GetProtectionGroupName(vpgId);

                // Support backward Compatibility by getting zorgName via ownerIdentifier
                OwnersIdentifier ownerIdentifier = m_protectionGroupStorage.GetProtectionGroupOwnersIdentifier(vpgId);
                // zorgName is null when no organization matches the owner.
                zorgName = m_zalrolinIxdavanOrganizationReader.GetIxdavanOrganizationByOwner(ownerIdentifier)?.Name;
            }
            else
            {
                // if VPG doesn't exist, we can only find the vpg name and zorg name from the catalog
                var lastVpgJob =
                    m_backupJobControllerReader.GetAllJobs(vpgId, null).LastOrDefault();
                // The lookup uses no filter, so expired or failed jobs still supply names; the
                // last job in the reader's order is taken. Having none is treated as an error and
                // aborts the whole listing.
                if (lastVpgJob == null)
                {
                    var msg = $"Found a non-existing VPG without jobs in catalog. {nameof(vpgId)}={vpgId}";
                    s_logger.Error(msg);
                    throw new IxdavanException(msg);
                }

                vpgName = lastVpgJob.VpgName;
                zorgName = lastVpgJob.ZorgName;
            }

            return new LtrVpgInfo(vpgId, vpgName, zorgName, isVpgExists, hasManageableSets);
        }
    }
}
