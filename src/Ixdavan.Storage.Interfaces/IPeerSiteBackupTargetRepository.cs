using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// Backup repositories of peer sites, kept by their owners. Lookups by id look only among the
    /// owners of the open OwnersScope, if one is open. One repository per owners is the default.
    /// </summary>
    public interface IPeerSiteBackupTargetRepository
    {
        PeerSiteBackupTargetInfo TryGet(RepositoryIdentifier repositoryId);

        PeerSiteBackupTargetInfo Get(RepositoryIdentifier repositoryId);

        List<PeerSiteBackupTargetInfo> GetAll(OwnersIdentifier ownersIdentifier);

        List<PeerSiteBackupTargetInfo> GetAll();

        bool IsExists(RepositoryIdentifier repositoryId);

        void Add(PeerSiteBackupTargetInfo repository);

        void Update(PeerSiteBackupTargetInfo repository);

        void Delete(RepositoryIdentifier repositoryId);

        RepositoryIdentifier GetDefault(OwnersIdentifier ownersIdentifier);
    }
}
