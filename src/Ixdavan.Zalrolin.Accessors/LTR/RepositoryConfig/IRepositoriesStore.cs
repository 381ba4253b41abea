/*
 * Declares the repository store contract used to read and change backup repositories of the local
 * site and of peer sites. It also covers the default repository of each site and the removal of
 * every repository owned by a peer site. RepositoriesStore is registered as its implementation.
 * There, an omitted or local site identifier selects local repositories, and any other site
 * selects peer repositories.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig
{
    public interface IRepositoriesStore
    {
        bool IsExists(RepositoryIdentifier repositoryId, SiteIdentifier siteIdentifier = null);

        BackupTargetInfo GetLocalRepository(RepositoryIdentifier repositoryId);

        PeerSiteBackupTargetInfo GetPeerRepository(RepositoryIdentifier repositoryId, SiteIdentifier peerSiteIdentifier);

        List<BackupTargetInfo> GetAllLocalRepositories();

        List<PeerSiteBackupTargetInfo> GetAllPeerRepositories(SiteIdentifier peerSiteIdentifier);

        void Add(BackupTargetInfo repository);

        void Update(BackupTargetInfo repository);

        void Delete(RepositoryIdentifier repositoryId);

        /// <summary>
        /// With the implementation registered for this contract, a null site identifier means the
        /// local site.
        /// </summary>
        RepositoryIdentifier GetDefault(SiteIdentifier siteIdentifier = null);

        void SetDefault(RepositoryIdentifier repositoryId);

        void AddPeerRepository(PeerSiteBackupTargetInfo repository);

        void UpdatePeerRepository(PeerSiteBackupTargetInfo repository);

        void DeletePeerRepository(RepositoryIdentifier repositoryId);

        void SetDefaultPeerRepository(RepositoryIdentifier repositoryId);

        void RemoveSite(SiteIdentifier peerSiteIdentifier);

        List<string> GetListOfStorages(BackupTargetInfo targetInfo);
    }
}
