/*
 * Keeps an in-memory index of backup jobs at three levels (protection-group jobs, their VM jobs
 * and those VMs' volume jobs) on top of a storage repository, and answers queries from memory
 * alone. The constructor loads every job level from storage into several dictionaries. From then
 * on, each write goes to storage first and then updates every index in step, so lookups by group,
 * by repository, by job id, by VM job id, by volume job id and by LTR VM id stay consistent. Every
 * index is guarded by one static lock shared by all instances. Because the lock is reentrant, the
 * public methods call private helpers that lock again without deadlocking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra;
using Ixdavan.Infra.DataStructures.Ranges;
using Ixdavan.Infra.Log;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Extensions;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Properties;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs
{
    public class BackupJobController : IUnauthorizedBackupJobControllerReader, IUnauthorizedBackupJobControllerWriter
    {
        #region private fields
        /// <summary>
        /// Persistent store for all three job levels; every add, update and delete here is mirrored
        /// in the caches below.
        /// </summary>
        private readonly IBackupJobStorageRepository m_storageRepository;
        /// <summary>
        /// Jobs grouped by protection group, in load order followed by append order; a group's key
        /// is removed once its list becomes empty in Delete.
        /// </summary>
        private readonly Dictionary<ProtectionGroupIdentifier, List<CacheVpgBackupJobInfo>> m_dicVpgBackups = new Dictionary<ProtectionGroupIdentifier, List<CacheVpgBackupJobInfo>>();
        /// <summary>
        /// Jobs grouped by target repository; it shares the same CacheVpgBackupJobInfo instances as
        /// the other group-level indices.
        /// </summary>
        private readonly Dictionary<RepositoryIdentifier, List<CacheVpgBackupJobInfo>> m_dicRepositoryVpgBackups = new Dictionary<RepositoryIdentifier, List<CacheVpgBackupJobInfo>>();
        /// <summary>
        /// Lookup by job id; it is the index that Exists, GetJob and the duplicate check before Add
        /// consult.
        /// </summary>
        private readonly Dictionary<BackupJobIdentifier, CacheVpgBackupJobInfo> m_dicDirectAccessVpgBackups = new Dictionary<BackupJobIdentifier, CacheVpgBackupJobInfo>();
        /// <summary>
        /// Lookup by VM job id; the values are the same objects held in their parent job's Vms
        /// list.
        /// </summary>
        private readonly Dictionary<VmBackupJobIdentifier, VmBackupJobInfo> m_dicDirectAccessVmBackups = new Dictionary<VmBackupJobIdentifier, VmBackupJobInfo>();
        /// <summary>
        /// Lookup by volume job id; the values are the same objects held in their VM's Volumes
        /// list, so in-place edits show up in both places.
        /// </summary>
        private readonly Dictionary<VolumeBackupJobIdentifier, VolumeBackupJobInfo> m_dicDirectAccessVolumeBackups = new Dictionary<VolumeBackupJobIdentifier, VolumeBackupJobInfo>();
        /// <summary>
        /// Maps an LTR VM id to the ids of the jobs that contain that VM; each VM inside a job adds
        /// one entry to the list.
        /// </summary>
        private readonly Dictionary<LtrVmIdentifier, List<BackupJobIdentifier>> m_dicLtrVmIdToBackupJobs = new Dictionary<LtrVmIdentifier, List<BackupJobIdentifier>>();
        /// <summary>
        /// Applies BackupJobFilterArgs to the lists of jobs returned by the read methods.
        /// </summary>
        private readonly IBackupJobFilterApplier m_backupJobFilterApplier;

        /// <summary>
        /// Mutable holder shared by the group, repository and job-id indices, so replacing the job
        /// object inside it (as UpdateBackupSetExpiryDate does) updates all three indices at once
        /// without re-keying them.
        /// </summary>
        private class CacheVpgBackupJobInfo
        {
            public VpgBackupJobInfo VpgBackupJobInfo { get; private set; }

            public CacheVpgBackupJobInfo(VpgBackupJobInfo vpgBackupJobInfo)
            {
                VpgBackupJobInfo = vpgBackupJobInfo;
            }

            public void UpdateVpgBackupJobInfo(VpgBackupJobInfo vpgBackupJobInfo)
            {
                VpgBackupJobInfo = vpgBackupJobInfo;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// The storage field is set and the caches are loaded under the static lock, so no other
        /// instance can read the shared lock's state mid-load; a duplicate id in storage makes
        /// InitializeData throw from Dictionary.Add and the construction fails.
        /// </summary>
        public BackupJobController(IBackupJobStorageRepository storageRepository, IBackupJobFilterApplier backupJobFilterApplier)
        {

            m_backupJobFilterApplier = backupJobFilterApplier;
            lock (s_lock)
            {
                m_storageRepository = storageRepository;
                InitializeData();
            }
        }

        #endregion

        #region methods
        #region read

        /// <summary>
        /// Returns one entry for each requested group, with an empty list for unknown groups; a
        /// repeated identifier in the input makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(
            IEnumerable<ProtectionGroupIdentifier> identifiers)
        {
            lock (s_lock)
            {
                var res = new Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>();
                foreach (var identifier in identifiers)
                {
                    res.Add(identifier, GetFullBackupsJobs(identifier));
                }

                return res;
            }
        }

        /// <summary>
        /// Takes a SafeCopy of the group's jobs (empty if the group is unknown) and hands it, with
        /// filterArgs, which may be null, to the filter applier.
        /// </summary>
        public List<VpgBackupJobInfo> GetAllJobs(ProtectionGroupIdentifier identifier, BackupJobFilterArgs filterArgs = null)
        {
            lock (s_lock)
            {
                List<VpgBackupJobInfo> fullBackups = GetFullBackupsJobs(identifier);
                return m_backupJobFilterApplier.GetFilteredCopies(filterArgs, fullBackups);
            }
        }

        /// <summary>
        /// Scans every cached job and keeps those whose VpgName matches exactly with string.Equals,
        /// which is case-sensitive; groups with no match get no key, so an unknown name yields an
        /// empty dictionary.
        /// </summary>
        public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(string vpgName)
        {
            lock (s_lock)
            {
                var backupsCopyForVpgName = new Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>();
                foreach (var vpgId in m_dicVpgBackups.Keys)
                {
                    foreach (var cacheVpgBackupJobInfo in m_dicVpgBackups[vpgId])
                    {
                        VpgBackupJobInfo vpgBackupJobInfo = cacheVpgBackupJobInfo.VpgBackupJobInfo;
                        if (vpgBackupJobInfo.VpgName.Equals(vpgName))
                        {
                            if (!backupsCopyForVpgName.ContainsKey(vpgId))
                            {
                                backupsCopyForVpgName[vpgId] = new List<VpgBackupJobInfo>();
                            }

                            // Each match is added as a SafeCopy, so callers can change the
                            // returned objects without touching the cache.
                            backupsCopyForVpgName[vpgId].Add(vpgBackupJobInfo.SafeCopy());
                        }
                    }
                }

                return backupsCopyForVpgName;
            }
        }

        /// <summary>
        /// Builds a group-to-jobs dictionary with fresh lists and forwards it to the filter
        /// applier; a null filterArgs is passed on as given.
        /// </summary>
        public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(BackupJobFilterArgs filterArgs = null)
        {
            lock (s_lock)
            {
                Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> vpgBackupJobInfosDictionary =
                    GetVpgBackupJobInfosDictionary();
                return m_backupJobFilterApplier.GetFilteredCopies(filterArgs, vpgBackupJobInfosDictionary);
            }
        }

        /// <summary>
        /// The argument is checked before taking the lock, so a null argument throws without
        /// touching the caches.
        /// </summary>
        public IEnumerable<VpgBackupJobInfo> GetAllJobs(RepositoryIdentifier repositoryIdentifier)
        {
            var jobs = new List<VpgBackupJobInfo>();
            if (repositoryIdentifier == null)
            {
                throw new ArgumentNullException("repositoryIdentifier");
            }

            lock (s_lock)
            {
                // Scans the job-id index rather than m_dicRepositoryVpgBackups; the static
                // object.Equals does the matching and accepts a null TargetIdentifier.
                foreach (var verAccessor in m_dicDirectAccessVpgBackups.Values)
                {
                    if (Equals(verAccessor.VpgBackupJobInfo.TargetIdentifier, repositoryIdentifier))
                    {
                        // The cached instance itself is added, with no SafeCopy, unlike the
                        // name-based overload.
                        jobs.Add(verAccessor.VpgBackupJobInfo);
                    }
                }
            }

            return jobs;
        }

        public int GetCountOfBackupsJobsForRepository(RepositoryIdentifier identifier)
        {
            lock (s_lock)
            {
                // Counts only jobs whose status is Completed and returns 0 for a repository that
                // has no cached jobs.
                return m_dicRepositoryVpgBackups.ContainsKey(identifier)
                    ? m_dicRepositoryVpgBackups[identifier].Count(vpg => vpg.VpgBackupJobInfo.Status == VpgBackupJobStatusType.Completed)
                    : 0;
            }
        }

        public List<ProtectionGroupIdentifier> GetAllVpgs()
        {
            lock (s_lock)
            {
                // Returns a snapshot of the group keys; groups whose last job was deleted have
                // already had their key removed.
                return m_dicVpgBackups.Keys.ToList();
            }
        }

        /// <summary>
        /// Finds the completed job with the latest BackupStartTime strictly before 'before'; a
        /// default 'before' means no upper bound, and withActionType, when given, first narrows the
        /// jobs to that action type.
        /// </summary>
        public VpgBackupJobInfo GetLastFullJob(ProtectionGroupIdentifier identifier,
                                               DateTime before = default(DateTime),
                                               BackupJobActionType? withActionType = null)
        {
            lock (s_lock)
            {
                int lastFullBackupJobIndex = -1;
                List<VpgBackupJobInfo> vpgBackups = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    DateTime maxLastBackupTimeExclusive = (before == default(DateTime)) ? DateTime.MaxValue : before;
                    // The running best starts at DateTime.MinValue, so a job is only picked if it
                    // started strictly after it.
                    DateTime backupStartTime = DateTime.MinValue.ToUniversalTime();

                    vpgBackups = GetVpgBackupsByActionTrigger(identifier, withActionType);

                    // The loop walks backwards but compares times at each step, so list order does
                    // not decide the result. Example: completed jobs starting at 10:00, 11:00 and
                    // 12:00 with before = 11:30 give 12:00 (rejected, not before 11:30), then
                    // 11:00 (picked), then 10:00 (rejected, not later than 11:00), so the result
                    // is the 11:00 job. On equal start times the later index wins, because the
                    // later index is reached first.
                    for (var vpgIndex = vpgBackups.Count - 1; vpgIndex >= 0; vpgIndex--)
                    {
                        if (vpgBackups[vpgIndex].Status == VpgBackupJobStatusType.Completed &&
                            vpgBackups[vpgIndex].BackupStartTime > backupStartTime &&
                            vpgBackups[vpgIndex].BackupStartTime < maxLastBackupTimeExclusive)
                        {
                            lastFullBackupJobIndex = vpgIndex;
                            backupStartTime = vpgBackups[vpgIndex].BackupStartTime;
                        }
                    }
                }

                // With no upper bound, the log shows the current local time as the limit, and it
                // shows a null job id when no job matched.
                s_logger.Info(string.Format("last full job: vpg = {0} no later than = {1} : job id {2}",
                    identifier,
                    (before == default(DateTime)) ? DateTime.Now : before,
                    ((lastFullBackupJobIndex != -1) ? vpgBackups[lastFullBackupJobIndex].BackupJobIdentifier : null)));

                // Returns the cached instance, or null if the group is unknown or no job
                // qualified.
                return (lastFullBackupJobIndex != -1) ? vpgBackups[lastFullBackupJobIndex] : null;
            }
        }

        /// <summary>
        /// Called only from inside locked methods, so it takes no lock itself; the result is a new
        /// list holding the cached job objects.
        /// </summary>
        private List<VpgBackupJobInfo> GetVpgBackupsByActionTrigger(ProtectionGroupIdentifier identifier, BackupJobActionType? actionType = null)
        {
            if (!m_dicVpgBackups.ContainsKey(identifier))
            {
                return new List<VpgBackupJobInfo>();
            }

            var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
            // Equals on the action type compares against the nullable value; that value is set
            // whenever this branch runs.
            return actionType.HasValue
                ? jobInfoList.Where(backup => backup.BackupActionType.Equals(actionType)).ToList()
                : jobInfoList;
        }

        /// <summary>
        /// Keeps jobs whose status counts as finished under IsBackupFinishStatus and whose
        /// BackupEndTime lies within [from, to], with both ends included.
        /// </summary>
        public List<VpgBackupJobInfo> GetAllFinishedJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to)
        {
            lock (s_lock)
            {
                var jobs = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
                    foreach (var backup in jobInfoList)
                    {
                        if (backup.Status.IsBackupFinishStatus() && backup.BackupEndTime >= from && backup.BackupEndTime <= to)
                        {
                            jobs.Add(backup);
                        }
                    }
                }

                s_logger.Info(string.Format("get backup jobs: vpg = {0} from = {1} to = {2}:  found {3} jobs",
                    identifier, from, to, jobs.Count));

                return jobs;
            }
        }

        /// <summary>
        /// Unlike GetAllFinishedJobsInRange, this filters on BackupStartTime within [from, to] with
        /// both ends included, and accepts only Completed and CompletedWithErrors.
        /// </summary>
        public List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to)
        {
            lock (s_lock)
            {
                var jobs = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
                    foreach (var backup in jobInfoList)
                    {
                        if ((backup.Status == VpgBackupJobStatusType.Completed || backup.Status == VpgBackupJobStatusType.CompletedWithErrors)
                            && backup.BackupStartTime >= from && backup.BackupStartTime <= to)
                        {
                            jobs.Add(backup);
                        }
                    }
                }

                s_logger.Info(string.Format("get backup jobs: vpg = {0} from = {1} to = {2} found {3} jobs",
                    identifier, from, to, jobs.Count));

                return jobs;
            }
        }

        /// <summary>
        /// Same status rule as the other overload, but with no lower bound: every completed or
        /// completed-with-errors job that started at or before 'to'.
        /// </summary>
        public List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime to)
        {
            lock (s_lock)
            {
                var jobs = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
                    foreach (var backup in jobInfoList)
                    {
                        if ((backup.Status == VpgBackupJobStatusType.Completed || backup.Status == VpgBackupJobStatusType.CompletedWithErrors)
                            && backup.BackupStartTime <= to)
                        {
                            jobs.Add(backup);
                        }
                    }
                }

                return jobs;
            }
        }

        /// <summary>
        /// Returns the cached Failed jobs of the group; an unknown group yields an empty list.
        /// </summary>
        public List<VpgBackupJobInfo> GetFailedBackups(ProtectionGroupIdentifier identifier)
        {
            lock (s_lock)
            {
                var failedJobs = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
                    foreach (var backup in jobInfoList)
                    {
                        if (backup.Status == VpgBackupJobStatusType.Failed)
                        {
                            failedJobs.Add(backup);
                        }
                    }
                }

                return failedJobs;
            }
        }

        /// <summary>
        /// Returns the cached Aborted jobs of the group; an unknown group yields an empty list.
        /// </summary>
        public List<VpgBackupJobInfo> GetAbortedBackups(ProtectionGroupIdentifier identifier)
        {
            lock (s_lock)
            {
                var abortedJobs = new List<VpgBackupJobInfo>();

                if (m_dicVpgBackups.ContainsKey(identifier))
                {
                    var jobInfoList = GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]);
                    foreach (var backup in jobInfoList)
                    {
                        if (backup.Status == VpgBackupJobStatusType.Aborted)
                        {
                            abortedJobs.Add(backup);
                        }
                    }
                }

                return abortedJobs;
            }
        }

        /// <summary>
        /// Returns the cached instance, not a copy, and throws BackupJobControllerException instead
        /// of returning null when the id is unknown.
        /// </summary>
        public VpgBackupJobInfo GetJob(BackupJobIdentifier identifier)
        {
            lock (s_lock)
            {
                if (m_dicDirectAccessVpgBackups.ContainsKey(identifier))
                {
                    return m_dicDirectAccessVpgBackups[identifier].VpgBackupJobInfo;
                }

                throw new BackupJobControllerException($"backup job does not exist: {identifier}");
            }
        }

        #endregion

        #region write

        /// <summary>
        /// Runs in this order: validate the whole job tree against the caches, write to storage,
        /// then index it in memory. A validation failure therefore changes nothing.
        /// </summary>
        public void Add(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob)
        {
            lock (s_lock)
            {
                s_logger.Info("add backup job info: vpgId = {0}, backupId = {1}", vpgIdentifier, backupJob);
                // Throws BackupJobExistsException for a duplicate job id and
                // BackupJobControllerException for a null job, VM or volume, or for a duplicate VM
                // or volume id.
                ValidateVpgBackupJobBeforeAdd(vpgIdentifier, backupJob);

                // add to storage
                m_storageRepository.Add(vpgIdentifier, backupJob);

                // add to cache
                var cacheVpgBackupJobInfo = new CacheVpgBackupJobInfo(backupJob);
                // If indexing fails after the storage write, Delete removes whatever got indexed
                // and the storage rows, and then the original exception is rethrown with `throw;`,
                // keeping its stack.
                try
                {
                    AddVpgBackupJobToCache(vpgIdentifier, cacheVpgBackupJobInfo);
                }
                catch (Exception ex)
                {
                    s_logger.Warn(ex, $"failed to add backup job: vpgId = {vpgIdentifier}, backupInfo = {backupJob}");

                    try
                    {
                        // Delete throws when the job never reached the job-id index; that
                        // secondary error is only logged, so the caller sees the indexing failure.
                        Delete(backupJob.BackupJobIdentifier);
                    }
                    catch (Exception deleteErr)
                    {
                        s_logger.Warn(deleteErr, $"Failed to clean up after Add failed. vpgId={vpgIdentifier}, backupInfo={backupJob}");
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// The check is made only against jobs already cached. A VM or volume id repeated inside
        /// this same job passes here, then fails at Dictionary.Add in the cache step, which
        /// triggers Add's cleanup.
        /// </summary>
        private void ValidateVpgBackupJobBeforeAdd(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob)
        {
            if (backupJob == null)
            {
                var msg = $"failed to add backup job for vpg={vpgIdentifier}, null object job";
                s_logger.Error(msg);
                throw new BackupJobControllerException(msg);
            }

            if (m_dicDirectAccessVpgBackups.ContainsKey(backupJob.BackupJobIdentifier))
            {
                var msg = $"failed to add vpg backup job, vpg backup already exists: vpg={vpgIdentifier} jobInfo={backupJob}";
                s_logger.Error(msg);
                throw new BackupJobExistsException(msg);
            }

            // Checks each VM of the job in turn; the first bad VM or volume throws and stops the
            // checking.
            foreach (VmBackupJobInfo job in backupJob.Vms)
            {
                ValidateVmBackupJobBeforeAdd(backupJob.BackupJobIdentifier, job);
            }
        }

        /// <summary>
        /// Rejects a null VM job or a VM job id already in the VM index, then checks each of its
        /// volumes.
        /// </summary>
        private void ValidateVmBackupJobBeforeAdd(BackupJobIdentifier parentIdentifier, VmBackupJobInfo vmBackupJob)
        {
            if (vmBackupJob == null)
            {
                var msg = $"failed to add vm backup job, vm is null: parent={parentIdentifier}";
                s_logger.Error(msg);
                throw new BackupJobControllerException(msg);
            }

            if (m_dicDirectAccessVmBackups.ContainsKey(vmBackupJob.Identifier))
            {
                var msg = $"failed to add vm backup job, vm backup already exists: parent={parentIdentifier} vm={vmBackupJob.Identifier}";
                s_logger.Error(msg);
                throw new BackupJobControllerException(msg);
            }

            foreach (VolumeBackupJobInfo job in vmBackupJob.Volumes)
            {
                ValidateVolumeBackupJobBeforeAdd(vmBackupJob.Identifier, job);
            }
        }

        /// <summary>
        /// Rejects a null volume job or a volume job id already in the volume index.
        /// </summary>
        private void ValidateVolumeBackupJobBeforeAdd(VmBackupJobIdentifier parentIdentifier, VolumeBackupJobInfo volumeBackupJob)
        {
            if (volumeBackupJob == null)
            {
                var msg = string.Format("failed to add volume backup job, volume is null: parent={0}", parentIdentifier);
                s_logger.Error(msg);
                throw new BackupJobControllerException(msg);
            }

            if (m_dicDirectAccessVolumeBackups.ContainsKey(volumeBackupJob.Identifier))
            {
                var msg = $"failed to add volume backup job, volume backup already exists: parent={parentIdentifier} volume={volumeBackupJob.Identifier}";
                s_logger.Error(msg);
                throw new BackupJobControllerException(msg);
            }
        }

        /// <summary>
        /// Indexes the job by id, then by group, then by repository, then indexes its VMs and their
        /// volumes. If a Dictionary.Add throws partway, the entries already added remain until the
        /// caller cleans up.
        /// </summary>
        private void AddVpgBackupJobToCache(ProtectionGroupIdentifier vpgIdentifier, CacheVpgBackupJobInfo backupJob)
        {
            lock (s_lock)
            {
                m_dicDirectAccessVpgBackups.Add(backupJob.VpgBackupJobInfo.BackupJobIdentifier, backupJob);
                AddBackupJobToCacheByVpg(vpgIdentifier, backupJob);
                AddBackupJobToCacheByRepository(backupJob);

                foreach (VmBackupJobInfo vmJob in backupJob.VpgBackupJobInfo.Vms)
                {
                    AddVmBackupJobToCache(backupJob.VpgBackupJobInfo.BackupJobIdentifier, vmJob);
                }
            }
        }

        /// <summary>
        /// Creates the group's list on first use and otherwise appends, so a new job goes to the
        /// end of its group's list.
        /// </summary>
        private void AddBackupJobToCacheByVpg(ProtectionGroupIdentifier vpgIdentifier, CacheVpgBackupJobInfo backupJob)
        {
            if (m_dicVpgBackups.ContainsKey(vpgIdentifier))
            {
                m_dicVpgBackups[vpgIdentifier].Add(backupJob);
            }
            else
            {
                var lst = new List<CacheVpgBackupJobInfo>();
                lst.Add(backupJob);
                m_dicVpgBackups.Add(vpgIdentifier, lst);
            }
        }

        /// <summary>
        /// Same create-or-append pattern, keyed by the job's TargetIdentifier.
        /// </summary>
        private void AddBackupJobToCacheByRepository(CacheVpgBackupJobInfo backupJob)
        {
            var repository = backupJob.VpgBackupJobInfo.TargetIdentifier;
            if (m_dicRepositoryVpgBackups.ContainsKey(repository))
            {
                m_dicRepositoryVpgBackups[repository].Add(backupJob);
            }
            else
            {
                var lst = new List<CacheVpgBackupJobInfo>();
                lst.Add(backupJob);
                m_dicRepositoryVpgBackups.Add(repository, lst);
            }
        }

        /// <summary>
        /// Also records the parent job id under the VM's LTR id, so GetAllBackupsOfVmByDateRange
        /// can find the job from the VM.
        /// </summary>
        private void AddVmBackupJobToCache(BackupJobIdentifier parentIdentifier, VmBackupJobInfo vmBackupJob)
        {
            lock (s_lock)
            {
                m_dicDirectAccessVmBackups.Add(vmBackupJob.Identifier, vmBackupJob);
                AddVmBackupJobToCacheByLtrVmId(parentIdentifier, vmBackupJob);

                foreach (VolumeBackupJobInfo volumeBackupJob in vmBackupJob.Volumes)
                {
                    AddVolumeBackupJobToCache(volumeBackupJob);
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate volume id; that exception reaches Add's cleanup.
        /// </summary>
        private void AddVolumeBackupJobToCache(VolumeBackupJobInfo volumeBackupJob)
        {
            lock (s_lock)
            {
                m_dicDirectAccessVolumeBackups.Add(volumeBackupJob.Identifier, volumeBackupJob);
            }
        }

        /// <summary>
        /// Updates storage first and then the cache; if the storage call throws, the cached job
        /// keeps its old expiry.
        /// </summary>
        public void UpdateBackupSetExpiryDate(
            BackupJobIdentifier identifier,
            DateTime expiryDateUtc)
        {
            s_logger.Info("Called, identifier={0} expiryDateUtc={1}", identifier, expiryDateUtc);

            lock (s_lock)
            {
                if (m_dicDirectAccessVpgBackups.ContainsKey(identifier))
                {
                    m_storageRepository.UpdateExpiryDate(identifier, expiryDateUtc);
                    // Builds a new job object from the old one plus the new expiry and swaps it
                    // into the shared holder. Because the group and repository lists hold the same
                    // holder, they see the new object too.
                    m_dicDirectAccessVpgBackups[identifier]
                        .UpdateVpgBackupJobInfo(new VpgBackupJobInfo(m_dicDirectAccessVpgBackups[identifier].VpgBackupJobInfo,
                            expiryDateUtc));
                }
                else
                {
                    throw new BackupJobControllerException($"vpg backup job does not exist: {identifier}");
                }
            }
        }

        /// <summary>
        /// Changes the cached volume object in place after the storage update; since the same
        /// instance sits in its VM's Volumes list, the change is visible there as well.
        /// </summary>
        public void UpdateVolumeBackupJobDataPoolId(
            VolumeBackupJobIdentifier volumeBackupSetId,
            DssDataPoolIdentifier dataPoolId)
        {
            s_logger.Info("Called, volume identifier={0} Data pool Identifier={1}", volumeBackupSetId, dataPoolId);

            lock (s_lock)
            {
                if (m_dicDirectAccessVolumeBackups.ContainsKey(volumeBackupSetId))
                {
                    m_storageRepository.UpdateDataPoolId(volumeBackupSetId, dataPoolId);
                    m_dicDirectAccessVolumeBackups[volumeBackupSetId].DataPoolIdentifier = dataPoolId;
                }
                else
                {
                    throw new BackupJobControllerException($"volume backup job does not exist: {volumeBackupSetId}");
                }
            }
        }

        /// <summary>
        /// Answers only from the job-id index; storage is not consulted.
        /// </summary>
        public bool Exists(BackupJobIdentifier identifier)
        {
            lock (s_lock)
            {
                if (m_dicDirectAccessVpgBackups.ContainsKey(identifier))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the highest-valued error type among the job's VMs, starting from NoError, so a
        /// job with no VMs yields NoError. An unknown id throws KeyNotFoundException, which is
        /// caught and turned into GeneralError.
        /// </summary>
        public BackupJobErrorType CalculateVpgBackupJobErrorType(BackupJobIdentifier identifier)
        {
            try
            {
                // The dictionary is read without taking s_lock.
                return m_dicDirectAccessVpgBackups[identifier].VpgBackupJobInfo.Vms
                    .Aggregate(BackupJobErrorType.NoError, (current, vm) => vm.ErrorType > current ? vm.ErrorType : current);
            }
            catch (Exception e)
            {
                s_logger.Info(e, string.Format("failed to calculate vpg backup job error type: backupId = {0}", identifier));
                return BackupJobErrorType.GeneralError;
            }
        }

        /// <summary>
        /// Same maximum over the VM's volumes, but an unknown VM job id is not caught here and the
        /// KeyNotFoundException reaches the caller.
        /// </summary>
        public BackupJobErrorType CalculateVmBackupJobErrorType(VmBackupJobIdentifier identifier)
        {
            return m_dicDirectAccessVmBackups[identifier].Volumes
                .Aggregate(BackupJobErrorType.NoError, (current, vol) => vol.ErrorType > current ? vol.ErrorType : current);
        }

        /// <summary>
        /// Wraps the list-based Delete for a single id, so any failure, including an unknown id,
        /// comes back as BackupJobControllerException with the original as inner exception.
        /// </summary>
        public void Delete(BackupJobIdentifier identifier)
        {
            try
            {
                Delete(new List<BackupJobIdentifier>() { identifier });
            }
            catch (Exception e)
            {
                throw new BackupJobControllerException(string.Format("Failed to delete BackupJobId: {0}", identifier), e);
            }
        }

        /// <summary>
        /// True if any cached job targets this repository and still has status Started.
        /// </summary>
        public bool HasAssociatedStartedJobs(RepositoryIdentifier identifier)
        {
            lock (s_lock)
            {
                return m_dicDirectAccessVpgBackups.Any(
                    kvp => kvp.Value.VpgBackupJobInfo.TargetIdentifier.Equals(identifier)
                            && kvp.Value.VpgBackupJobInfo.Status == VpgBackupJobStatusType.Started);
            }
        }

        /// <summary>
        /// Refuses with BackupTargetHasRuningJobsException when a Started job targets the
        /// repository; otherwise deletes every job that targets it.
        /// </summary>
        public void DeleteAssociatedJobs(RepositoryIdentifier identifier)
        {
            lock (s_lock)
            {
                if (HasAssociatedStartedJobs(identifier))
                {
                    throw new BackupTargetHasRuningJobsException(String.Format(UserNotificationResources.CannotModifyRepositoryWithActiveBackupJobs));
                }

                s_logger.Info("Called, backupId = {0}", identifier);
                var dict = new List<BackupJobIdentifier>();

                // Ids are collected first and deleted afterwards, because Delete removes entries
                // from this dictionary, and removing entries while enumerating a Dictionary throws
                // InvalidOperationException.
                foreach (var identifierAndJob in m_dicDirectAccessVpgBackups)
                {
                    if (identifierAndJob.Value.VpgBackupJobInfo.TargetIdentifier.Equals(identifier))
                    {
                        dict.Add(identifierAndJob.Value.VpgBackupJobInfo.BackupJobIdentifier);
                    }
                }

                Delete(dict);
            }
        }

        /// <summary>
        /// Removes each known job and its VM and volume jobs from every cache, then from storage.
        /// Unknown ids are logged and skipped, and a single exception is thrown only after the
        /// known ids have been processed.
        /// </summary>
        private void Delete(List<BackupJobIdentifier> backupJobIdentifiers)
        {
            lock (s_lock)
            {
                var vmJobs = new List<VmBackupJobIdentifier>();
                var volumeJobs = new List<VolumeBackupJobIdentifier>();

                bool exceptionOccurred = false;

                // Unknown ids stay in backupJobIdentifiers, so they are still passed to the LTR
                // cleanup and to storage DeleteAll below.
                foreach (var backupJob in backupJobIdentifiers)
                {
                    s_logger.Info("Delete backup job: backupId = {0}", backupJob);

                    if (!m_dicDirectAccessVpgBackups.ContainsKey(backupJob))
                    {
                        if (!exceptionOccurred)
                        {
                            exceptionOccurred = true;
                        }
                        s_logger.Warn(string.Format("failed to delete vpg backup job, identifier does not exist: {0}", backupJob));
                        continue;
                    }

                    // delete from cache
                    var backup = m_dicDirectAccessVpgBackups[backupJob].VpgBackupJobInfo;

                    // A job with null or empty Vms skips the child cleanup, and its group and
                    // repository entries are still removed below.
                    if (backup.Vms != null && backup.Vms.Count > 0)
                    {
                        // ToList snapshots the VMs so the loop does not enumerate the live Vms
                        // list while the caches are being changed.
                        IEnumerable<VmBackupJobInfo> vms = backup.Vms.ToList();
                        vmJobs.AddRange(vms.Select(vm => vm.Identifier));

                        foreach (VmBackupJobInfo vm in vms)
                        {
                            VmBackupJobIdentifier vmIdentifier = vm.Identifier;

                            if (vm.Volumes != null && vm.Volumes.Count > 0)
                            {
                                IEnumerable<VolumeBackupJobInfo> volumes = vm.Volumes.ToList();
                                volumeJobs.AddRange(volumes.Select(vol => vol.Identifier));

                                foreach (VolumeBackupJobInfo volume in volumes)
                                {
                                    VolumeBackupJobIdentifier volumeIdentifier = volume.Identifier;

                                    if (m_dicDirectAccessVolumeBackups.ContainsKey(volume.Identifier))
                                    {
                                        m_dicDirectAccessVolumeBackups.Remove(volumeIdentifier);
                                    }
                                }
                            }

                            if (m_dicDirectAccessVmBackups.ContainsKey(vmIdentifier))
                            {
                                m_dicDirectAccessVmBackups.Remove(vmIdentifier);
                            }

                            if (m_dicVpgBackups.ContainsKey(backup.VpgId))
                            {
                                // GetListOfVpgBackupJobInfo returns a new list, so RemoveAt here
                                // only changes that temporary list; the removal from the group
                                // index happens further down with RemoveAll.
                                var backupsMatchingVpgId = GetListOfVpgBackupJobInfo(m_dicVpgBackups[backup.VpgId]);
                                for (var vpgInfoIndex = 0; vpgInfoIndex < backupsMatchingVpgId.Count; vpgInfoIndex++)
                                {
                                    if (backupJob.Equals(backupsMatchingVpgId[vpgInfoIndex].BackupJobIdentifier))
                                    {
                                        backupsMatchingVpgId.RemoveAt(vpgInfoIndex);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    m_dicDirectAccessVpgBackups.Remove(backupJob);

                    if (m_dicVpgBackups.ContainsKey(backup.VpgId))
                    {
                        // Removes every holder with this job id from the group's list; the group
                        // key is then dropped if the list is empty, so GetAllVpgs stops listing
                        // it.
                        m_dicVpgBackups[backup.VpgId].RemoveAll(b => b.VpgBackupJobInfo.BackupJobIdentifier.Equals(backupJob));

                        // clear gaps
                        if (!m_dicVpgBackups[backup.VpgId].Any())
                        {
                            m_dicVpgBackups.Remove(backup.VpgId);
                        }
                    }

                    var repository = backup.TargetIdentifier;
                    if (m_dicRepositoryVpgBackups.ContainsKey(repository))
                    {
                        // The repository list is matched with Equals on the job object itself, not
                        // on its id.
                        m_dicRepositoryVpgBackups[repository].RemoveAll(cacheVpgBackupJobInfo =>
                            cacheVpgBackupJobInfo.VpgBackupJobInfo.Equals(backup));

                        // clear gaps
                        if (!m_dicRepositoryVpgBackups[repository].Any())
                        {
                            m_dicRepositoryVpgBackups.Remove(repository);
                        }
                    }
                }

                // Storage is cleared child first: volume jobs, then VM jobs, then the group jobs.
                RemoveBackupJobsFromLtrDictionary(backupJobIdentifiers);
                m_storageRepository.DeleteAll(volumeJobs);
                m_storageRepository.DeleteAll(vmJobs);
                m_storageRepository.DeleteAll(backupJobIdentifiers);

                // The throw comes last, so a mix of known and unknown ids still deletes the known
                // ones from cache and storage.
                if (exceptionOccurred)
                {
                    throw new BackupJobControllerException("Failed to delete one or more backupJobs");
                }
            }
        }

        /// <summary>
        /// Builds a user-facing summary from the status, the duration from start to end, and the
        /// size of completed volumes; GetJob throws for an unknown id.
        /// </summary>
        public string GetBackupJobEventDescription(
            BackupJobIdentifier identifier,
            VpgBackupJobStatusType backupStatus)
        {
            VpgBackupJobInfo job = GetJob(identifier);
            var backupEventStatus = backupStatus.ToString();

            // Only Failed and CompletedWithErrors get the first failed volume's error text
            // appended, and only when that text is not empty.
            if (backupStatus == VpgBackupJobStatusType.Failed || backupStatus == VpgBackupJobStatusType.CompletedWithErrors)
            {
                string volumeError = GetFirstVolumeError(job);
                if (!string.IsNullOrEmpty(volumeError))
                {
                    backupEventStatus = string.Format("{0}, {1}", backupStatus, volumeError);
                }
            }

            // Sums SizeOnDiskInBytes over completed volumes only, so failed volumes add nothing.
            long totalSizeBytes = job.Vms
                .SelectMany(vmJob => vmJob.Volumes)
                .Sum(volJob => volJob.Status == VolumeBackupJobStatusType.Completed ? volJob.SizeOnDiskInBytes : 0);

            // The unit switches at 1 GiB. For example, 536870912 bytes is 0.5 GB, which is below
            // 1, so the text reports 512 MB; 2147483648 bytes reports 2 GB.
            decimal sizeInGb = totalSizeBytes / 1073741824m; // Size in GB
            string description;
            if (sizeInGb < 1m)
            {
                description = string.Format(
                    UserNotificationResources.BackupJobEventDesc,
                    backupEventStatus,
                    job.BackupEndTime.Subtract(job.BackupStartTime),
                    totalSizeBytes / 1048576m,
                    "MB");
            }
            else
            {
                description = string.Format(
                    UserNotificationResources.BackupJobEventDesc,
                    backupEventStatus,
                    job.BackupEndTime.Subtract(job.BackupStartTime),
                    totalSizeBytes / 1073741824m,
                    "GB");
            }

            s_logger.Info($"Backup Summary: {description}");
            return description;
        }

        #endregion

        #region LTR
        /// <summary>
        /// Lists this VM's jobs whose CheckpointTime is in dateRange, or all of them when dateRange
        /// is null; an unknown LTR VM id yields an empty list.
        /// </summary>
        public List<LtrVmBackupInfo> GetAllBackupsOfVmByDateRange(LtrVmIdentifier ltrVmId, DateRange dateRange)
        {
            ExtendedDiagnostics.AssertNotNull(ltrVmId, "vmId");
            lock (s_lock)
            {
                var res = new List<LtrVmBackupInfo>();
                if (!m_dicLtrVmIdToBackupJobs.ContainsKey(ltrVmId)) return res;

                // Iterates over a SafeCopy of the id list, so the loop does not enumerate the live
                // list in the index.
                List<BackupJobIdentifier> vmBackupJobIdsCopy = m_dicLtrVmIdToBackupJobs[ltrVmId].SafeCopy();
                VMIdentifier vmId = null;
                foreach (var vmBackupJobId in vmBackupJobIdsCopy)
                {
                    // Every id in this list is expected to be in the job-id index; a missing id
                    // throws KeyNotFoundException out of the method.
                    VpgBackupJobInfo vpgBackupJob = m_dicDirectAccessVpgBackups[vmBackupJobId].VpgBackupJobInfo.Copy();

                    // Look for VM ID only once (will be the same across all backups for this VM).
                    if (vmId == null)
                    {
                        vmId = vpgBackupJob.Vms
                                           .FirstOrDefault(vm => vm.VmIdentifier.ToLtrVmIdentifier().Equals(ltrVmId))?.VmIdentifier;

                        // If the VM can't be found in this job, the job is skipped and the lookup
                        // is tried again on the next one, because vmId is still null.
                        if (vmId == null)
                        {
                            s_logger.Error("Failed to locate VM ID from backup jobs.");
                            continue;
                        }
                    }

                    if (dateRange == null || dateRange.ContainsValue(vpgBackupJob.CheckpointTime))
                    {
                        res.Add(new LtrVmBackupInfo(vpgBackupJob.BackupJobIdentifier, vpgBackupJob.CheckpointTime,
                            ltrVmId, vpgBackupJob.TargetIdentifier, vmId, vpgBackupJob.VpgId));
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Returns the jobs of the same group that start after the given job and follow it without
        /// a break: sorted by start time, and stopping at the first Bootstrap job or the first job
        /// that fails the == check against the given job's target.
        /// </summary>
        public List<VpgBackupJobInfo> GetIncrementalsOfBackupJob(BackupJobIdentifier backupJobIdentifier,
            BackupJobFilterArgs filterArgs = null)
        {
            // Called before the lock, so an unknown id throws BackupJobControllerException from
            // GetJob.
            VpgBackupJobInfo backupJob = GetJob(backupJobIdentifier);
            lock (s_lock)
            {
                Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> allJobs = GetVpgBackupJobInfosDictionary();
                Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> filteredJobs =
                    m_backupJobFilterApplier.GetFilteredCopies(filterArgs, allJobs);

                // The filter can drop the whole group; in that case the result is an empty list.
                if (!filteredJobs.ContainsKey(backupJob.VpgId))
                {
                    return new List<VpgBackupJobInfo>();
                }

                // TakeWhile stops at the first break and skips nothing. For example, with later
                // jobs ordered as incremental, incremental, Bootstrap, incremental, only the first
                // two are returned.
                var relevantJobs = filteredJobs[backupJob.VpgId]
                    .Where(job => job.BackupStartTime > backupJob.BackupStartTime)
                    .OrderBy(job => job.BackupStartTime)
                    .TakeWhile(job =>
                        job.IntendedBackupMethod != BackupMethod.Bootstrap && job.TargetIdentifier == backupJob.TargetIdentifier)
                    .ToList();

                return relevantJobs;
            }
        }

        /// <summary>
        /// Builds, for each LTR VM id, the set of (VM name, group name) pairs found across every
        /// cached job; the HashSet merges pairs that LtrVmVpgInfo treats as equal.
        /// </summary>
        public Dictionary<LtrVmIdentifier, HashSet<LtrVmVpgInfo>> GetVmsBackups()
        {
            lock (s_lock)
            {
                var res = new Dictionary<LtrVmIdentifier, HashSet<LtrVmVpgInfo>>();
                foreach (var vpgIdJobInfosKvp in m_dicVpgBackups)
                {
                    var vpgBackups = GetListOfVpgBackupJobInfo(vpgIdJobInfosKvp.Value);
                    foreach (var vpgBackup in vpgBackups)
                    {
                        var namedVpg = new NamedIdentifier<ProtectionGroupIdentifier>(vpgBackup.VpgId, vpgBackup.VpgName);
                        foreach (var vmBackup in vpgBackup.Vms)
                        {
                            LtrVmIdentifier vmId = vmBackup.VmIdentifier.ToLtrVmIdentifier();
                            var namedVm = new NamedIdentifier<LtrVmIdentifier>(vmId, vmBackup.Name);
                            var vmVpg = new LtrVmVpgInfo(namedVm, namedVpg);

                            // Creates the VM's set on first sight and then adds this job's pair to
                            // it.
                            res.AddIfNotExists(vmId, new HashSet<LtrVmVpgInfo>());
                            res[vmId].Add(vmVpg);
                        }
                    }
                }

                return res;
            }
        }

        #endregion
        #endregion

        #region private methods

        /// <summary>
        /// Finds the first Failed volume, taking VMs and volumes in list order, and returns its
        /// error-type text followed by its ErrorMsg; returns an empty string when no volume failed.
        /// </summary>
        private static string GetFirstVolumeError(VpgBackupJobInfo job)
        {
            var error = string.Empty;
            VolumeBackupJobInfo failedVolume = job.Vms.SelectMany(x => x.Volumes)
                .FirstOrDefault(x => x.Status == VolumeBackupJobStatusType.Failed);

            if (failedVolume != null)
            {
                error = string.Format("{0} {1}", ConvertErrorTypeToString(failedVolume.ErrorType, job.VpgName), failedVolume.ErrorMsg);
            }

            return error;
        }

        /// <summary>
        /// Maps each listed error type to its resource text; the two group-related kinds insert
        /// vpgName. Any unlisted value returns the unknown-type text followed by the enum's name.
        /// </summary>
        private static string ConvertErrorTypeToString(BackupJobErrorType e, string vpgName)
        {
            switch (e)
            {
                case BackupJobErrorType.CommunicationError: return UserNotificationResources.BackupJobErrorTypeCommunication;
                case BackupJobErrorType.FileIoError: return UserNotificationResources.BackupJobErrorTypeFileIo;
                case BackupJobErrorType.JobAbortedError: return UserNotificationResources.BackupJobErrorTypeAborted;
                case BackupJobErrorType.GeneralError: return UserNotificationResources.BackupJobErrorTypeGeneral;
                case BackupJobErrorType.GeneralSyncVpgError: return string.Format(UserNotificationResources.BackupJobErrorTypeVpgInFirstSync, vpgName);
                case BackupJobErrorType.ErrorTypeUsedByFlrProcedure: return string.Format(UserNotificationResources.BackupJobErrorTypeVpgUsedByFlr, vpgName);
                case BackupJobErrorType.NoError: return string.Empty;
            }

            return UserNotificationResources.BackupJobErrorTypeUnknownDef + " " + e;
        }

        /// <summary>
        /// Returns a SafeCopy of every cached job of the group, or an empty list for an unknown
        /// group; the lock re-entry is harmless because the callers already hold it.
        /// </summary>
        private List<VpgBackupJobInfo> GetFullBackupsJobs(ProtectionGroupIdentifier identifier)
        {
            lock (s_lock)
            {
                return m_dicVpgBackups.ContainsKey(identifier)
                    ? GetListOfVpgBackupJobInfo(m_dicVpgBackups[identifier]).SafeCopy()
                    : new List<VpgBackupJobInfo>();
            }
        }

        /// <summary>
        /// Loads in three layers, in this order: group jobs from storage, then each job's VM jobs,
        /// then each VM's volume jobs. Each layer is attached to its parent's Vms or Volumes list
        /// and added to the matching index.
        /// </summary>
        private void InitializeData()
        {
            lock (s_lock)
            {
                // init vpg jobs
                Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> jobs = m_storageRepository.GetAll();
                foreach (var pair in jobs)
                {
                    // Each stored job gets its own holder; from here on, the group, job-id and
                    // repository indices share that holder.
                    m_dicVpgBackups.Add(pair.Key, GetListOfCacheVpgBackupJobInfo(pair.Value));
                }

                s_logger.Info("backup job load {0} vpgs jobs ...", m_dicVpgBackups.Keys.Count);

                foreach (var jobKey in m_dicVpgBackups.Keys)
                {
                    List<CacheVpgBackupJobInfo> vpgBackupJobs = m_dicVpgBackups[jobKey];
                    foreach (var backupJob in vpgBackupJobs)
                    {
                        m_dicDirectAccessVpgBackups.Add(backupJob.VpgBackupJobInfo.BackupJobIdentifier, backupJob);
                        IList<VmBackupJobInfo> vmJobs = m_storageRepository.GetAll(backupJob.VpgBackupJobInfo.BackupJobIdentifier);
                        // VM jobs are appended to the job's Vms list, so the parent and the VM
                        // index refer to the same VM objects.
                        backupJob.VpgBackupJobInfo.Vms.AddRange(vmJobs);

                        foreach (VmBackupJobInfo vmJob in vmJobs)
                        {
                            m_dicDirectAccessVmBackups.Add(vmJob.Identifier, vmJob);
                            AddVmBackupJobToCacheByLtrVmId(backupJob.VpgBackupJobInfo.BackupJobIdentifier, vmJob);
                        }

                        // A second pass over the VMs loads their volumes, after every VM of this
                        // job has been indexed.
                        foreach (VmBackupJobInfo vmJob in vmJobs)
                        {
                            IList<VolumeBackupJobInfo> volumeJobs = 
                                m_storageRepository.GetAll(vmJob.Identifier);
                            vmJob.Volumes.AddRange(volumeJobs);

                            foreach (VolumeBackupJobInfo volumeJob in volumeJobs)
                            {
                                m_dicDirectAccessVolumeBackups.Add(volumeJob.Identifier, volumeJob);
                            }
                        }

                        // The repository index is built inline here rather than through
                        // AddBackupJobToCacheByRepository, with the same create-or-append result.
                        var repository = backupJob.VpgBackupJobInfo.TargetIdentifier;
                        if (m_dicRepositoryVpgBackups.ContainsKey(repository))
                        {
                            m_dicRepositoryVpgBackups[repository].Add(backupJob);
                        }
                        else
                        {
                            m_dicRepositoryVpgBackups.Add(repository, new List<CacheVpgBackupJobInfo> { backupJob });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the VM identifier to its LTR form and appends the job id; a job with two VMs
        /// that map to the same LTR id adds that id twice.
        /// </summary>
        private void AddVmBackupJobToCacheByLtrVmId(BackupJobIdentifier backupJobIdentifier, VmBackupJobInfo vmJob)
        {
            lock (s_lock)
            {
                LtrVmIdentifier ltrVmIdentifier = vmJob.VmIdentifier.ToLtrVmIdentifier();
                if (m_dicLtrVmIdToBackupJobs.ContainsKey(ltrVmIdentifier))
                {
                    m_dicLtrVmIdToBackupJobs[ltrVmIdentifier].Add(backupJobIdentifier);
                }
                else
                {
                    m_dicLtrVmIdToBackupJobs[ltrVmIdentifier] = new List<BackupJobIdentifier>{backupJobIdentifier};
                }
            }
        }

        /// <summary>
        /// For each LTR VM, removes every given job id from its list, then drops the LTR ids whose
        /// lists became empty.
        /// </summary>
        private void RemoveBackupJobsFromLtrDictionary(List<BackupJobIdentifier> backupJobIdentifiers)
        {
            var ltrEmptyVmKeysToRemove = new List<LtrVmIdentifier>();
            lock (s_lock)
            {
                foreach (var ltrVmId in m_dicLtrVmIdToBackupJobs.Keys)
                {
                    foreach (var backupJobId in backupJobIdentifiers)
                    {
                        // List.Remove deletes only the first matching entry and does nothing when
                        // the id is absent.
                        m_dicLtrVmIdToBackupJobs[ltrVmId].Remove(backupJobId);
                    }

                    if (m_dicLtrVmIdToBackupJobs[ltrVmId].Count == 0)
                    {
                        // The key is not removed within the foreach loop due to concurrent modifications
                        ltrEmptyVmKeysToRemove.Add(ltrVmId);
                    }
                }

                foreach (var ltrVmId in ltrEmptyVmKeysToRemove)
                {
                    m_dicLtrVmIdToBackupJobs.Remove(ltrVmId);
                }
            }
        }

        /// <summary>
        /// Unwraps the holders into a new list; the list is new, but the job objects in it are the
        /// cached ones, so changes to the list itself never reach the cache.
        /// </summary>
        private List<VpgBackupJobInfo> GetListOfVpgBackupJobInfo(List<CacheVpgBackupJobInfo> listCacheVpgBackupJobInfo)
        {
            return listCacheVpgBackupJobInfo.Select(backup => backup.VpgBackupJobInfo).ToList();
        }

        /// <summary>
        /// Wraps each stored job in a new holder, keeping the order of the list.
        /// </summary>
        private static List<CacheVpgBackupJobInfo> GetListOfCacheVpgBackupJobInfo(List<VpgBackupJobInfo> listCacheVpgBackupJobInfo)
        {
            return listCacheVpgBackupJobInfo.Select(backup => new CacheVpgBackupJobInfo(backup)).ToList();
        }

        /// <summary>
        /// Builds a new dictionary with new lists of the cached job objects; it takes no lock, and
        /// both callers already hold s_lock.
        /// </summary>
        private Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetVpgBackupJobInfosDictionary()
        {
            var backupsCopyForVpgName = new Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>();
            foreach (var keyVal in m_dicVpgBackups)
            {
                backupsCopyForVpgName.Add(keyVal.Key, GetListOfVpgBackupJobInfo(keyVal.Value));
            }

            return backupsCopyForVpgName;
        }

        #endregion

        #region members

        /// <summary>
        /// Static, so every BackupJobController in the process is serialized on this one monitor,
        /// even though each instance has its own dictionaries.
        /// </summary>
        private static readonly object s_lock = new object();

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        #endregion
    }
}
