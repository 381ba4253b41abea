using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// The local site's backup repositories and which of them is the default.
    /// </summary>
    public interface IBackupTargetRepository
    {
        bool IsExists(RepositoryIdentifier repositoryId);

        /// <summary>
        /// Null when the repository is not stored.
        /// </summary>
        BackupTargetInfo TryGet(RepositoryIdentifier identifier);

        /// <summary>
        /// Throws when the repository is not stored.
        /// </summary>
        BackupTargetInfo Get(RepositoryIdentifier identifier);

        List<BackupTargetInfo> GetAll();

        void Add(BackupTargetInfo backupTarget);

        void Update(BackupTargetInfo backupTarget);

        void Delete(RepositoryIdentifier identifier);

        /// <summary>
        /// Null when no default is set.
        /// </summary>
        RepositoryIdentifier GetDefault();

        /// <summary>
        /// Null clears the default.
        /// </summary>
        void SetDefault(RepositoryIdentifier identifier);
    }
}
