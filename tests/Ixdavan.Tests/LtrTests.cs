/*
 * Exercises the LTR backup-job, repository and ownership accessors and the catalog engine as
 * resolved from a Unity container, over one SQLite file per test. CreateContainer registers
 * storage repositories, a clock, the local site, a site controller, an organization reader and an
 * authorizer whose single role holds the privileges the test asks for, then builds, registers and
 * starts three initializers. Calling it again gives a new container over the same file, which is
 * how tests check persistence or act with other privileges. Protection groups are loaded when the
 * container is made, so SaveProtectionGroup comes first. Job builds one-VM, one-volume jobs timed
 * in hours after s_t0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixdavan.Infra.DataStructures.Ranges;
using Ixdavan.Infra.Storage.Configuration;
using Ixdavan.Infra.SystemWrappers;
using Ixdavan.Storage.Factory;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Stubs.ReplicationManager;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Initialize;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Ownership;
using Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig;
using Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig.Initialize;
using Ixdavan.Zalrolin.Accessors.Tenants;
using Ixdavan.Zalrolin.Accessors.Vpg;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.Exceptions;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Engines.LTR.Catalog;
using Ixdavan.Zalrolin.Engines.LTR.Catalog.Initialize;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Services.Site.SiteController;
using Unity;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// The LTR accessors and catalog resolved from a container the way the replication
    /// manager builds it, over a SQLite database made per test.
    /// </summary>
    public class LtrTests : IDisposable
    {
        /// <summary>
        /// Every value of the Privilege enum, for a session allowed everything.
        /// </summary>
        private static readonly Privilege[] s_all = (Privilege[])Enum.GetValues(typeof(Privilege));
        /// <summary>
        /// The local site and two peer sites; the site controller maps the peers to their owners,
        /// and the organization reader knows one organization, owned by s_peerOwners.
        /// </summary>
        private static readonly SiteIdentifier s_localSite = new SiteIdentifier("site-local");
        private static readonly SiteIdentifier s_peerSite = new SiteIdentifier("site-peer");
        private static readonly SiteIdentifier s_otherSite = new SiteIdentifier("site-other");
        private static readonly OwnersIdentifier s_peerOwners = new OwnersIdentifier("owners-peer");
        private static readonly OwnersIdentifier s_otherOwners = new OwnersIdentifier("owners-other");
        private static readonly RepositoryIdentifier s_repo = new RepositoryIdentifier("repo-1");
        private static readonly ProtectionGroupIdentifier s_vpg = new ProtectionGroupIdentifier("vpg-1");
        private static readonly DateTime s_t0 = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// A new file for each test instance, and xUnit makes one instance per test; Dispose
        /// deletes it.
        /// </summary>
        private readonly string m_dbPath = Path.Combine(Path.GetTempPath(), "ltr-" + Guid.NewGuid() + ".db");

        public void Dispose()
        {
            File.Delete(m_dbPath);
        }

        private IUnityContainer CreateContainer(params Privilege[] privileges)
        {
            // Every container built from m_dbPath shares the same stored data.
            var factory = new RepositoryFactory(new PersistentStorageProperties(m_dbPath), SchemaType.SQLite);
            var protectionGroups = new FileStorage(factory.CreateRepository<IProtectionGroupRepository>());
            // Protection groups are read from the file here, which is why the catalog tests save
            // theirs before calling CreateContainer.
            protectionGroups.LoadFromDisk();

            var container = new UnityContainer();
            container.RegisterInstance<IClock>(new Clock());
            container.RegisterInstance(s_localSite);
            container.RegisterInstance(factory.CreateRepository<IBackupJobStorageRepository>());
            container.RegisterInstance(factory.CreateRepository<IDataPoolOwnershipRepository>());
            container.RegisterInstance(factory.CreateRepository<IBackupTargetRepository>());
            container.RegisterInstance(factory.CreateRepository<IPeerSiteBackupTargetRepository>());
            container.RegisterInstance<IProtectionGroupStorage>(protectionGroups);
            // s_peerSite belongs to s_peerOwners and s_otherSite to s_otherOwners; repository
            // queries given a site reach its owners through this map.
            container.RegisterInstance<ISiteController>(new SiteControllerStandIn(new Dictionary<SiteIdentifier, OwnersIdentifier>
                { { s_peerSite, s_peerOwners }, { s_otherSite, s_otherOwners } }));
            container.RegisterInstance<IZalrolinIxdavanOrganizationReader>(new OrganizationReaderStandIn(new[]
                { new IxdavanOrganizationInfo { Identifier = new IxdavanOrganizationIdentifier("zorg-1"), Name = "Zorg One", OwnersIdentifier = s_peerOwners } }));
            // The session's single role holds just the given privileges; tests pass s_all for full
            // access, or one or two privileges to check filtering and refusals.
            container.RegisterInstance<IAuthorizerFactory>(new AuthorizerFactory(new Role("session", privileges)));

            // The container builds the initializers from the instances registered above; all three
            // register before any of them starts.
            var accessors = container.Resolve<LtrRepositoryAccessorInitializer>();
            var config = container.Resolve<LtrRepositoryConfigAccessorInitializer>();
            var catalog = container.Resolve<LtrCatalogEngineInitializer>();
            accessors.Register();
            config.Register();
            catalog.Register();
            accessors.Start();
            config.Start();
            catalog.Start();
            return container;
        }

        /// <summary>
        /// Writes straight to the repository, outside any container: a recovery-site group of
        /// s_peerOwners with an optional backup repository.
        /// </summary>
        private void SaveProtectionGroup(string id, string name, RepositoryIdentifier backupRepository)
        {
            new RepositoryFactory(new PersistentStorageProperties(m_dbPath), SchemaType.SQLite).CreateRepository<IProtectionGroupRepository>()
                .Save(new ProtectionGroupSettings
                {
                    Identifier = new ProtectionGroupIdentifier(id), Name = name, OwnersIdentifier = s_peerOwners,
                    IsRecoverySite = true, BackupRepositoryIdentifier = backupRepository
                });
        }

        /// <summary>
        /// A job of one VM with one volume; ids derive from the job id.
        /// </summary>
        private static VpgBackupJobInfo Job(string id, int hour, VpgBackupJobStatusType status, BackupMethod method = BackupMethod.IncrementalBackup,
            ProtectionGroupIdentifier vpg = null, RepositoryIdentifier repo = null, int expiryDays = 30, ulong? written = null, string pool = null, string vm = "vm-1")
        {
            // Example: Job("inc-1", 1, ...) starts and checkpoints one hour after s_t0 and ends
            // half an hour later, with VM job "inc-1/vm" and volume "inc-1/vol". Expiry counts
            // from the real current time, not from s_t0, so a negative expiryDays makes the job
            // already expired.
            var job = new VpgBackupJobInfo
            {
                BackupJobIdentifier = new BackupJobIdentifier(id), VpgId = vpg ?? s_vpg, VpgName = "Vpg " + (vpg ?? s_vpg).Id,
                ZorgIdentifier = new IxdavanOrganizationIdentifier("zorg-1"), ZorgName = "Zorg One", TargetIdentifier = repo ?? s_repo,
                Status = status, IntendedBackupMethod = method, BackupStartTime = s_t0.AddHours(hour), BackupEndTime = s_t0.AddHours(hour).AddMinutes(30),
                CheckpointTime = s_t0.AddHours(hour), ExpiryDateUtc = DateTime.UtcNow.AddDays(expiryDays)
            };
            var vmJob = new VmBackupJobInfo { Identifier = new VmBackupJobIdentifier(id + "/vm"), VmIdentifier = new VMIdentifier(vm), Name = vm };
            // A completed volume of 1 << 29 = 536,870,912 bytes on disk; written bytes and data
            // pool stay null unless given.
            vmJob.Volumes.Add(new VolumeBackupJobInfo
            {
                Identifier = new VolumeBackupJobIdentifier(id + "/vol"), Status = VolumeBackupJobStatusType.Completed, SizeOnDiskInBytes = 1L << 29,
                DataWrittenInBytes = written, DataPoolIdentifier = pool == null ? null : new DssDataPoolIdentifier(pool)
            });
            job.Vms.Add(vmJob);
            return job;
        }

        /// <summary>
        /// Sorted, so comparisons ignore the order in which the reader returns jobs.
        /// </summary>
        private static List<string> Ids(IEnumerable<VpgBackupJobInfo> jobs) => jobs.Select(job => job.BackupJobIdentifier.Id).OrderBy(id => id).ToList();

        [Fact]
        public void BackupJobsAreRecordedQueriedAndPersistAcrossContainers()
        {
            var container = CreateContainer(s_all);
            var writer = container.Resolve<IBackupJobControllerWriter>();
            var reader = container.Resolve<IBackupJobControllerReader>();
            var repo2 = new RepositoryIdentifier("repo-2");
            // Six jobs, one per hour from 0 to 5; all but other-repo go to s_repo.
            writer.Add(s_vpg, Job("full-1", 0, VpgBackupJobStatusType.Completed, BackupMethod.FullBackup));
            writer.Add(s_vpg, Job("inc-1", 1, VpgBackupJobStatusType.CompletedWithErrors));
            writer.Add(s_vpg, Job("boot-1", 2, VpgBackupJobStatusType.Completed, BackupMethod.Bootstrap));
            writer.Add(s_vpg, Job("inc-2", 3, VpgBackupJobStatusType.Completed));
            writer.Add(s_vpg, Job("fail-1", 4, VpgBackupJobStatusType.Failed));
            writer.Add(s_vpg, Job("other-repo", 5, VpgBackupJobStatusType.Completed, repo: repo2));

            Assert.Equal(6, reader.GetAllJobs(s_vpg).Count);
            // Looked up by VPG name, the result is keyed by VPG identifier.
            Assert.Equal(6, reader.GetAllJobs("Vpg vpg-1")[s_vpg].Count);
            Assert.Equal(new[] { "other-repo" }, Ids(reader.GetAllJobs(repo2)));
            // Up to hour 4 the answer is inc-2 at hour 3, an incremental job; fail-1 at hour 4 is
            // not taken.
            Assert.Equal("inc-2", reader.GetLastFullJob(s_vpg, s_t0.AddHours(4)).BackupJobIdentifier.Id);
            // Only Failed counts here; inc-1's CompletedWithErrors does not.
            Assert.Equal(new[] { "fail-1" }, Ids(reader.GetFailedBackups(s_vpg)));
            // Hours 0 to 2 with the end bound inclusive: boot-1 at exactly hour 2 is returned.
            Assert.Equal(new[] { "boot-1", "full-1", "inc-1" }, Ids(reader.GetJobsInRange(s_vpg, s_t0, s_t0.AddHours(2))));
            // Only inc-1 belongs to full-1; inc-2, which follows boot-1, is not counted with it.
            Assert.Equal(new[] { "inc-1" }, Ids(reader.GetIncrementalsOfBackupJob(new BackupJobIdentifier("full-1"))));
            Assert.Equal(3, reader.GetCountOfBackupsJobsForRepository(s_repo));
            // Completed jobs in s_repo: inc-1 (CompletedWithErrors), fail-1 and other-repo drop
            // out.
            var filter = new BackupJobFilterArgs().WithStatus(new List<VpgBackupJobStatusType> { VpgBackupJobStatusType.Completed }).WithRepositoryIdentifier(s_repo);
            Assert.Equal(new[] { "boot-1", "full-1", "inc-2" }, Ids(reader.GetAllJobs(filter)[s_vpg]));
            // Hours 1 to 3 of vm-1, both bounds inclusive: inc-1, boot-1 and inc-2.
            var vmBackups = reader.GetAllBackupsOfVmByDateRange(new LtrVmIdentifier("vm-1"), new DateRange(s_t0.AddHours(1), s_t0.AddHours(3)));
            Assert.Equal(new[] { "boot-1", "inc-1", "inc-2" }, vmBackups.Select(b => b.BackupJobIdentifier.Id).OrderBy(id => id));
            Assert.StartsWith("Backup Completed", reader.GetBackupJobEventDescription(new BackupJobIdentifier("full-1"), VpgBackupJobStatusType.Completed));

            var expiry = new DateTime(2030, 5, 1, 0, 0, 0, DateTimeKind.Utc);
            // Changes made through this container, checked below through a new one to show they
            // reached the file.
            writer.UpdateBackupSetExpiryDate(new BackupJobIdentifier("full-1"), expiry);
            writer.UpdateVolumeBackupJobDataPoolId(new VolumeBackupJobIdentifier("full-1/vol"), new DssDataPoolIdentifier("pool-9"));
            writer.Delete(new BackupJobIdentifier("fail-1"));
            var ownership = container.Resolve<IOwnershipAccessor>();
            ownership.AddLocalSiteOwnedDataPoolToStore(s_repo, new DssDataPoolIdentifier("pool-9"));
            // pool-8 is added and removed again, so pool-9 alone should stay owned.
            ownership.AddLocalSiteOwnedDataPoolToStore(s_repo, new DssDataPoolIdentifier("pool-8"));
            ownership.RemoveLocalSiteOwnedDataPoolFromStore(s_repo, new DssDataPoolIdentifier("pool-8"));

            // A second container over the same file sees every change: the new expiry, the
            // volume's pool, fail-1 gone leaving five jobs, and pool-9 as the only owned pool.
            var reopened = CreateContainer(s_all);
            var reader2 = reopened.Resolve<IBackupJobControllerReader>();
            var full = reader2.GetJob(new BackupJobIdentifier("full-1"));
            Assert.Equal(expiry, full.ExpiryDateUtc);
            Assert.Equal(new DssDataPoolIdentifier("pool-9"), full.Vms.Single().Volumes.Single().DataPoolIdentifier);
            Assert.False(reader2.Exists(new BackupJobIdentifier("fail-1")));
            Assert.Equal(5, reader2.GetAllJobs(s_vpg).Count);
            var owned = reopened.Resolve<IOwnershipAccessor>();
            Assert.Equal(new[] { new DssDataPoolIdentifier("pool-9") }, owned.GetDataPoolsOwnedByLocalSiteFromStore(s_repo));
            Assert.True(owned.IsDataPoolOwnedByLocalSiteInStore(s_repo, new DssDataPoolIdentifier("pool-9")));
        }

        [Fact]
        public void ReadsWithoutTheVpgPrivilegeAreFilteredAndRepositoryJobsAreNotDeletedWhileOneRuns()
        {
            // One finished job and one still in Started state, both in s_repo.
            var writer = CreateContainer(s_all).Resolve<IBackupJobControllerWriter>();
            writer.Add(s_vpg, Job("done", 0, VpgBackupJobStatusType.Completed, BackupMethod.FullBackup));
            writer.Add(s_vpg, Job("running", 1, VpgBackupJobStatusType.Started));

            // With only ViewBackupRepository the query comes back empty rather than throwing.
            var denied = CreateContainer(Privilege.ViewBackupRepository).Resolve<IBackupJobControllerReader>();
            Assert.Empty(denied.GetAllJobs((BackupJobFilterArgs)null));

            // The started job blocks deleting the repository's jobs, and none are deleted: both
            // are still read back below.
            Assert.Throws<BackupTargetHasRuningJobsException>(() => writer.DeleteAssociatedJobs(s_repo));
            var reader = CreateContainer(s_all).Resolve<IBackupJobControllerReader>();
            Assert.Equal(2, reader.GetAllJobs(s_vpg).Count);
            Assert.True(reader.HasAssociatedStartedJobs(s_repo));
        }

        [Fact]
        public void ADuplicateJobIdIsRefusedAndNothingOfItIsStored()
        {
            var writer = CreateContainer(s_all).Resolve<IBackupJobControllerWriter>();
            writer.Add(s_vpg, Job("job-1", 0, VpgBackupJobStatusType.Completed, BackupMethod.FullBackup));

            // The same job id at another hour is refused.
            Assert.Throws<BackupJobExistsException>(() => writer.Add(s_vpg, Job("job-1", 1, VpgBackupJobStatusType.Completed)));
            // job-2 carries a second VM job whose id, job-1/vm, already exists, so the controller
            // refuses the whole job.
            var sameVm = Job("job-2", 2, VpgBackupJobStatusType.Completed);
            sameVm.Vms.Add(Job("job-1", 2, VpgBackupJobStatusType.Completed).Vms[0]);
            Assert.Throws<BackupJobControllerException>(() => writer.Add(s_vpg, sameVm));

            // The storage refuses a repeated id by itself, and the rows of the job written with it
            // are rolled back.
            var storage = new RepositoryFactory(new PersistentStorageProperties(m_dbPath), SchemaType.SQLite).CreateRepository<IBackupJobStorageRepository>();
            Assert.ThrowsAny<Exception>(() => storage.Add(s_vpg, sameVm));
            Assert.Empty(storage.GetAll(new BackupJobIdentifier("job-2")));

            // Only job-1 remains, with its hour-0 start, so the refused hour-1 duplicate changed
            // nothing.
            var reader = CreateContainer(s_all).Resolve<IBackupJobControllerReader>();
            Assert.Equal(new[] { "job-1" }, Ids(reader.GetAllJobs(s_vpg)));
            Assert.Equal(s_t0, reader.GetJob(new BackupJobIdentifier("job-1")).BackupStartTime);
        }

        [Fact]
        public void LocalAndPeerRepositoriesWithDefaultsAndSiteRemoval()
        {
            var store = CreateContainer(s_all).Resolve<IRepositoriesStore>();
            var repoB = new RepositoryIdentifier("repo-b");
            // Two local repositories, A marked as default.
            store.Add(new BackupTargetInfo { ID = s_repo, DisplayName = "A", IsDefaultRepository = true });
            store.Add(new BackupTargetInfo { ID = repoB, DisplayName = "B" });
            Assert.Equal(s_repo, store.GetDefault());
            store.Update(new BackupTargetInfo { ID = repoB, DisplayName = "B2", IsDefaultRepository = true });
            Assert.Equal(repoB, store.GetDefault(s_localSite));
            Assert.True(store.GetLocalRepository(repoB).IsDefaultRepository);
            // B became the default through Update; once B is deleted GetDefault returns null
            // rather than falling back to A.
            store.Delete(repoB);
            Assert.Null(store.GetDefault());
            Assert.Equal(new[] { "A" }, store.GetAllLocalRepositories().Select(r => r.DisplayName));

            var peer1 = new RepositoryIdentifier("peer-1");
            var peer2 = new RepositoryIdentifier("peer-2");
            // Peer repositories belong to owners, not sites: peer-1 and peer-2 to s_peerOwners,
            // other-1 to s_otherOwners.
            store.AddPeerRepository(new PeerSiteBackupTargetInfo { ID = peer1, DisplayName = "P1", OwningPeerSiteIdentifier = s_peerOwners, IsDefaultRepository = true });
            store.AddPeerRepository(new PeerSiteBackupTargetInfo { ID = peer2, DisplayName = "P2", OwningPeerSiteIdentifier = s_peerOwners });
            store.AddPeerRepository(new PeerSiteBackupTargetInfo { ID = new RepositoryIdentifier("other-1"), DisplayName = "O1", OwningPeerSiteIdentifier = s_otherOwners });
            // Making peer2 the default clears the flag on peer1.
            store.SetDefaultPeerRepository(peer2);
            // Queries by site go through the site controller, which maps s_peerSite to
            // s_peerOwners.
            Assert.Equal(peer2, store.GetDefault(s_peerSite));
            Assert.False(store.GetPeerRepository(peer1, s_peerSite).IsDefaultRepository);
            Assert.True(store.IsExists(peer1, s_peerSite));
            Assert.False(store.IsExists(peer1, s_otherSite));
            // Without a site argument the peer repository is not found, unlike with s_peerSite.
            Assert.False(store.IsExists(peer1));

            // Removing a site drops only its owners' peer repositories; other-1 stays.
            store.RemoveSite(s_peerSite);
            Assert.Empty(store.GetAllPeerRepositories(s_peerSite));
            Assert.Equal(new[] { "O1" }, store.GetAllPeerRepositories(s_otherSite).Select(r => r.DisplayName));
        }

        [Fact]
        public void ReadsAreFilteredByViewAndWritesRefusedWithoutManage()
        {
            var admin = CreateContainer(s_all).Resolve<IRepositoriesStore>();
            admin.Add(new BackupTargetInfo { ID = s_repo, DisplayName = "A", IsDefaultRepository = true });
            admin.AddPeerRepository(new PeerSiteBackupTargetInfo { ID = new RepositoryIdentifier("peer-1"), OwningPeerSiteIdentifier = s_peerOwners, IsDefaultRepository = true });

            // ReadVpg alone gives no repository view: reads return empty, null or false instead of
            // throwing.
            var blind = CreateContainer(Privilege.ReadVpg).Resolve<IRepositoriesStore>();
            Assert.Empty(blind.GetAllLocalRepositories());
            Assert.Null(blind.GetLocalRepository(s_repo));
            Assert.Null(blind.GetDefault());
            Assert.False(blind.IsExists(s_repo));
            Assert.Empty(blind.GetAllPeerRepositories(s_peerSite));
            Assert.Null(blind.GetDefault(s_peerSite));

            // View privileges for local and peer repositories but nothing more: reads work, every
            // write throws AuthorizationException, and the refused writes leave both repositories
            // in place.
            var viewer = CreateContainer(Privilege.ViewBackupRepository, Privilege.ViewPeerBackupRepository).Resolve<IRepositoriesStore>();
            Assert.Equal("A", viewer.GetLocalRepository(s_repo).DisplayName);
            Assert.Throws<AuthorizationException>(() => viewer.Add(new BackupTargetInfo { ID = new RepositoryIdentifier("repo-x") }));
            Assert.Throws<AuthorizationException>(() => viewer.Delete(s_repo));
            Assert.Throws<AuthorizationException>(() => viewer.RemoveSite(s_peerSite));
            Assert.Single(viewer.GetAllLocalRepositories());
            Assert.Single(viewer.GetAllPeerRepositories(s_peerSite));
        }

        [Fact]
        public void CatalogBuildsRetentionSetsAndListsLtrVpgsOfOwnedJobs()
        {
            // A VPG with jobs but no saved protection group.
            var catalogVpg = new ProtectionGroupIdentifier("vpg-gone");
            // Saved before CreateContainer loads protection groups; vpg-nobackup has no backup
            // repository and no jobs.
            SaveProtectionGroup(s_vpg.Id, "Vpg vpg-1", s_repo);
            SaveProtectionGroup("vpg-nobackup", "No backup", null);
            var container = CreateContainer(s_all);
            container.Resolve<IRepositoriesStore>().Add(new BackupTargetInfo { ID = s_repo, DisplayName = "Repo One" });
            // pool-own is owned by the local site in s_repo; pool-theirs, used below, is not.
            container.Resolve<IOwnershipAccessor>().AddLocalSiteOwnedDataPoolToStore(s_repo, new DssDataPoolIdentifier("pool-own"));
            var writer = container.Resolve<IBackupJobControllerWriter>();
            // For s_vpg: a successful full with 1000 bytes written, then incrementals that are
            // partly successful (200), failed (50) and expired (70).
            var full = Job("full", 0, VpgBackupJobStatusType.Successful, BackupMethod.FullBackup, written: 1000);
            writer.Add(s_vpg, full);
            writer.Add(s_vpg, Job("inc-ok", 1, VpgBackupJobStatusType.PartiallySuccessful, written: 200));
            writer.Add(s_vpg, Job("inc-failed", 2, VpgBackupJobStatusType.Failed, written: 50));
            writer.Add(s_vpg, Job("inc-expired", 3, VpgBackupJobStatusType.Successful, expiryDays: -1, written: 70));
            // Jobs of VPGs without a saved protection group: vpg-gone in the owned pool,
            // vpg-foreign in a pool the local site does not own.
            writer.Add(catalogVpg, Job("gone-owned", 0, VpgBackupJobStatusType.Successful, BackupMethod.FullBackup, vpg: catalogVpg, pool: "pool-own", vm: "vm-2"));
            var foreignVpg = new ProtectionGroupIdentifier("vpg-foreign");
            writer.Add(foreignVpg, Job("foreign", 0, VpgBackupJobStatusType.Successful, BackupMethod.FullBackup, vpg: foreignVpg, pool: "pool-theirs", vm: "vm-3"));

            var catalog = container.Resolve<ICatalogEngine>();
            var set = catalog.CreateRetentionSetInfoForFull(full);
            // Only inc-ok counts: inc-failed failed and inc-expired is past its expiry.
            Assert.Equal(1, set.NumOfIncrementals);
            Assert.Equal(1000UL, set.ActualSizeInBytes);
            // Actual size is the full's 1000 bytes; the aggregate adds inc-ok's 200 for 1200,
            // leaving out the failed 50 and the expired 70.
            Assert.Equal(1200UL, set.AggregatedSizeInBytes);
            Assert.Equal("Repo One", set.Repository.Name);
            // The repository name comes from the store; DoesVpgExist holds because vpg-1 was
            // saved.
            Assert.True(set.DoesVpgExist);
            var incrementals = catalog.GetIncrementalsOfBackupJob(full.BackupJobIdentifier);
            Assert.Equal(new[] { "inc-ok" }, incrementals.Select(s => s.BackupJobIdentifier.Id));
            Assert.Equal(BackupMethod.IncrementalBackup, incrementals[0].BackupMethod);

            // vpg-gone is listed through its job in the owned pool, with false as fourth argument
            // since no protection group was saved for it; vpg-foreign and vpg-nobackup are absent.
            var vpgs = catalog.GetLtrVpgs().OrderBy(v => v.VpgIdentifier.Id).ToList();
            Assert.Equal(new[]
            {
                new LtrVpgInfo(s_vpg, "Vpg vpg-1", "Zorg One", true, true),
                new LtrVpgInfo(catalogVpg, "Vpg vpg-gone", "Zorg One", false, true)
            }, vpgs);
            // Called with None, None and Any, the result still leaves out vpg-foreign, whose only
            // job lies in the pool the local site does not own.
            var owned = catalog.GetAllJobs(RepositoryIdentifier.None, ProtectionGroupIdentifier.None, IxdavanOrganizationIdentifier.Any);
            Assert.Equal(new[] { "vpg-1", "vpg-gone" }, owned.Keys.Select(k => k.Id).OrderBy(id => id));
            // Of vpg-1's four jobs only the full and the partly successful incremental are listed.
            Assert.Equal(new[] { "full", "inc-ok" }, Ids(owned[s_vpg]));
        }

        /// <summary>
        /// A Completed, unexpired job is listed; an expired job or a Failed one is not.
        /// </summary>
        [Theory]
        [InlineData(VpgBackupJobStatusType.Completed, 1, true)]
        [InlineData(VpgBackupJobStatusType.Completed, -1, false)]
        [InlineData(VpgBackupJobStatusType.Failed, 1, false)]
        public void CatalogShowsOnlyUnexpiredSuccessfulOrPartlySuccessfulJobs(VpgBackupJobStatusType status, int expiryDays, bool visible)
        {
            // Saved with s_repo as backup repository before the container loads protection groups.
            SaveProtectionGroup(s_vpg.Id, "Vpg vpg-1", s_repo);
            var container = CreateContainer(s_all);
            container.Resolve<IBackupJobControllerWriter>().Add(s_vpg, Job("job", 0, status, BackupMethod.FullBackup, expiryDays: expiryDays));

            var jobs = container.Resolve<ICatalogEngine>().GetAllJobs(s_repo, s_vpg, IxdavanOrganizationIdentifier.Any);
            Assert.Equal(visible, jobs.ContainsKey(s_vpg));
        }
    }
}
