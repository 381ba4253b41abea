/*
 * Keeps the backup repository configuration for the local site and for peer sites behind one
 * store. Both underlying repositories are wrapped in the authorizing decorators, so each call is
 * checked against the caller's privileges. Calls into the repositories run under one shared lock.
 * Local Add, Update and Delete also keep the local default repository consistent within that same
 * lock. Peer calls turn a site identifier into an owners identifier through the site controller.
 * Depending on the method, that identifier is passed as an argument or made current with an
 * OwnersScope.
 */
using System.Collections.Generic;
using System.Linq;

using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Services.Site.SiteController;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Common.CallContextHandler;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig
{
    internal class RepositoriesStore : IRepositoriesStore
    {
        /// <summary>
        /// A C# lock is reentrant on the same thread. Add and Update can therefore call SetDefault
        /// and GetDefault, which lock again, while already holding it.
        /// </summary>
        private readonly object m_lock;
        private readonly IBackupTargetRepository m_repository;
        private readonly SiteIdentifier m_localSiteIdentifier;
        private readonly IPeerSiteBackupTargetRepositoryAuthorized m_peerSiteBackupTargetRepositoryAuthorized;
        private readonly ISiteController m_siteController;

        public RepositoriesStore(IBackupTargetRepository repository,
                                 SiteIdentifier localSiteIdentifier,
                                 IPeerSiteBackupTargetRepository peerSiteBackupTargetRepository,
                                 ISiteController siteController,
                                 IAuthorizerFactory authFactory)
        {
            m_lock = new object();
            m_localSiteIdentifier = localSiteIdentifier;
            // Callers pass raw repositories. Each one is wrapped here, and each wrapper creates
            // its own authorizer from the shared factory.
            m_repository = new AuthorizedBackupTargetRepository(repository, authFactory);
            m_peerSiteBackupTargetRepositoryAuthorized = new PeerSiteBackupTargetRepositoryAuthorized(peerSiteBackupTargetRepository, authFactory);
            m_siteController = siteController;
        }

        public bool IsExists(RepositoryIdentifier repositoryId, SiteIdentifier siteIdentifier = null)
        {
            // A null site, or one equal to the local site, selects the local repository; any other
            // site is treated as a peer.
            if (siteIdentifier == null || m_localSiteIdentifier.Equals(siteIdentifier))
            {
                lock (m_lock)
                {
                    return m_repository.IsExists(repositoryId);
                }
            }
            else
            {
                // The peer IsExists takes no owner argument, so the owner is made current through
                // an OwnersScope. The scope is entered before the lock and disposed only after the
                // lock is released.
                using (new OwnersScope(m_siteController.ConvertToOwnersIdentifier(siteIdentifier)))
                {
                    lock (m_lock)
                    {
                        return m_peerSiteBackupTargetRepositoryAuthorized.IsExists(repositoryId);
                    }
                }
            }
        }

        public BackupTargetInfo GetLocalRepository(RepositoryIdentifier repositoryId)
        {
            lock (m_lock)
            {
                // Through the authorizing wrapper, this gives null when the caller may not view
                // the repository.
                return m_repository.Get(repositoryId);
            }
        }

        public PeerSiteBackupTargetInfo GetPeerRepository(RepositoryIdentifier repositoryId, SiteIdentifier peerSiteIdentifier)
        {
            using (new OwnersScope(m_siteController.ConvertToOwnersIdentifier(peerSiteIdentifier)))
            {
                lock (m_lock)
                {
                    return m_peerSiteBackupTargetRepositoryAuthorized.Get(repositoryId);
                }
            }
        }

        public List<BackupTargetInfo> GetAllLocalRepositories()
        {
            lock (m_lock)
            {
                return m_repository.GetAll();
            }
        }

        public List<PeerSiteBackupTargetInfo> GetAllPeerRepositories(SiteIdentifier peerSiteIdentifier)
        {
            // Asserts the peer site is not null, then converts it to an owners identifier and
            // passes it to the owner-filtered GetAll.
            ExtendedDiagnostics.AssertNotNull(peerSiteIdentifier, nameof(peerSiteIdentifier), true, "");
            lock (m_lock)
            {
                return m_peerSiteBackupTargetRepositoryAuthorized.GetAll(m_siteController.ConvertToOwnersIdentifier(peerSiteIdentifier));
            }
        }

        public void Add(BackupTargetInfo repository)
        {
            lock (m_lock)
            {
                m_repository.Add(repository);
                // The default update happens inside the same lock as the add, so no other caller
                // sees the new repository before its default flag is applied.
                UpdateDefaultRepository(repository);
            }
        }

        public void Update(BackupTargetInfo repository)
        {
            lock (m_lock)
            {
                m_repository.Update(repository);
                UpdateDefaultRepository(repository);
            }
        }

        public void Delete(RepositoryIdentifier repositoryId)
        {
            lock (m_lock)
            {
                m_repository.Delete(repositoryId);
                // Clears the default when the deleted repository was the default. For example,
                // with R1 as default, deleting R1 reads back R1 and calls SetDefault(null).
                // GetDefault goes through the authorizer, so a default the caller cannot view
                // reads as null and is left as is.
                var defaultRepositoryId = GetDefault();
                if (defaultRepositoryId != null && defaultRepositoryId.Equals(repositoryId))
                {
                    SetDefault(null);
                }
            }
        }

        public RepositoryIdentifier GetDefault(SiteIdentifier siteIdentifier = null)
        {
            if (siteIdentifier == null || m_localSiteIdentifier.Equals(siteIdentifier))
            {
                lock (m_lock)
                {
                    return m_repository.GetDefault();
                }
            }
            else
            {
                // For a peer site, the owners identifier is passed straight to GetDefault instead
                // of through an OwnersScope.
                lock (m_lock)
                {
                    return m_peerSiteBackupTargetRepositoryAuthorized.GetDefault(m_siteController.ConvertToOwnersIdentifier(siteIdentifier));
                }
            }
        }

        public void SetDefault(RepositoryIdentifier repositoryId)
        {
            lock (m_lock)
            {
                m_repository.SetDefault(repositoryId);
            }
        }

        /// <summary>
        /// Makes the stored default follow the IsDefaultRepository flag of an added or updated
        /// local repository. For example, if R2 is saved with the flag false while R2 is the
        /// default, the default is cleared; if R1 is the default, nothing changes.
        /// </summary>
        private void UpdateDefaultRepository(BackupTargetInfo backupInfo)
        {
            if (backupInfo.IsDefaultRepository)
            {
                SetDefault(backupInfo.ID);
            }
            else
            {
                // if the given backup repo should be cancel as default and his currently the default, need to remove the default.
                var defaultRepository = GetDefault();
                if (backupInfo.ID.Equals(defaultRepository))
                {
                    SetDefault(null);
                }
            }
        }

        private void ResetDefaultRepository(BackupTargetInfo backupInfo)
        {
            if (backupInfo.IsDefaultRepository && m_repository.GetDefault() == backupInfo.ID)
            {
                SetDefault(null);
            }
        }

        public void AddPeerRepository(PeerSiteBackupTargetInfo repository)
        {
            lock (m_lock)
            {
                m_peerSiteBackupTargetRepositoryAuthorized.Add(repository);
            }
            // The peer site identifier is derived only for the log message, after the lock has
            // been released.
            var peerSiteIdentifier = m_siteController.ConvertToPeerSiteIdentifier(repository.OwningPeerSiteIdentifier);
            s_logger.Info($"added {repository} for peer {peerSiteIdentifier}, owner {repository.OwningPeerSiteIdentifier}");
        }

        public void UpdatePeerRepository(PeerSiteBackupTargetInfo repository)
        {
            lock (m_lock)
            {
                m_peerSiteBackupTargetRepositoryAuthorized.Update(repository);
            }
            var peerSiteIdentifier = m_siteController.ConvertToPeerSiteIdentifier(repository.OwningPeerSiteIdentifier);
            s_logger.Info($"updated {repository} for peer {peerSiteIdentifier}, owner {repository.OwningPeerSiteIdentifier}");
        }

        public void DeletePeerRepository(RepositoryIdentifier repositoryId)
        {
            lock (m_lock)
            {
                m_peerSiteBackupTargetRepositoryAuthorized.Delete(repositoryId);
            }
            s_logger.Info($"deleted {repositoryId}");
        }

        /// <summary>
        /// Reads the target and writes it back in two separate lock sections, so another call can
        /// run between them. When Get returns null, because the target is missing or not viewable,
        /// nothing is changed or logged. Otherwise the fetched object's flag is set and saved
        /// through Update, which needs the manage privilege.
        /// </summary>
        public void SetDefaultPeerRepository(RepositoryIdentifier repositoryId)
        {
            PeerSiteBackupTargetInfo targetToBeDefaultRepository;
            lock (m_lock)
            {
                targetToBeDefaultRepository = m_peerSiteBackupTargetRepositoryAuthorized.Get(repositoryId);
            }

            if (targetToBeDefaultRepository != null)
            {
                lock (m_lock)
                {
                    targetToBeDefaultRepository.IsDefaultRepository = true;
                    m_peerSiteBackupTargetRepositoryAuthorized.Update(targetToBeDefaultRepository);
                }
                s_logger.Info($"repository {repositoryId} was set as the default repository");
            }
        }

        /// <summary>
        /// Takes a snapshot of the site's repositories under the lock, then deletes them one by one
        /// through DeletePeerRepository, which locks again for each deletion. Only repositories the
        /// caller may view are listed, and each deletion still needs the manage privilege. An empty
        /// list logs nothing.
        /// </summary>
        public void RemoveSite(SiteIdentifier peerSiteIdentifier)
        {
            List<PeerSiteBackupTargetInfo> all;
            lock (m_lock)
            {
                all = m_peerSiteBackupTargetRepositoryAuthorized.GetAll(m_siteController.ConvertToOwnersIdentifier(peerSiteIdentifier));
            }

            if (all.Any())
            {
                foreach (var item in all)
                {
                    DeletePeerRepository(item.ID);
                    s_logger.Info($"removed repository {item} of peer {peerSiteIdentifier}");
                }

                s_logger.Info($"removed all repositories of peer site {peerSiteIdentifier}");
            }
        }

        /// <summary>
        /// Ignores its argument apart from the warning text and always returns a new empty list.
        /// </summary>
        public List<string> GetListOfStorages(BackupTargetInfo targetInfo)
        {
            s_logger.Warn($"SHOULD NOT REACH HERE with new LTR. {targetInfo}");
            return new List<string>();
        }

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
    }
}
