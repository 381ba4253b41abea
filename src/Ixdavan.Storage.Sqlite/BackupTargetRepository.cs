/*
 * Keeps the local site's backup repositories as serialized rows and the default as a one-row table
 * naming a repository id. Every read goes through Read, which looks up the default first and sets
 * each repository's IsDefaultRepository from it, so callers never see the flag that was
 * serialized.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Storage.Sqlite
{
    /// <summary>
    /// Local repositories; the default is kept in a table of its own, and a repository read back
    /// is flagged default when it is the one named there.
    /// </summary>
    public class BackupTargetRepository : IBackupTargetRepository
    {
        private readonly SqliteDatabase m_database;

        public BackupTargetRepository(SqliteDatabase database)
        {
            m_database = database;
        }

        public bool IsExists(RepositoryIdentifier repositoryId)
        {
            return TryGet(repositoryId) != null;
        }

        public BackupTargetInfo TryGet(RepositoryIdentifier identifier)
        {
            // A null identifier binds as SQL NULL, matches no row and so yields null; the id is
            // the primary key, so at most one row comes back.
            return Read("SELECT data FROM backup_targets WHERE id = @id", "@id", identifier?.Id).SingleOrDefault();
        }

        public BackupTargetInfo Get(RepositoryIdentifier identifier)
        {
            var target = TryGet(identifier);
            if (target == null)
            {
                throw new KeyNotFoundException($"{identifier} is not stored");
            }

            return target;
        }

        public List<BackupTargetInfo> GetAll()
        {
            return Read("SELECT data FROM backup_targets ORDER BY rowid");
        }

        public void Add(BackupTargetInfo backupTarget)
        {
            // A repository id already stored violates the primary key and throws.
            m_database.Execute("INSERT INTO backup_targets (id, data) VALUES (@id, @data)",
                "@id", backupTarget.ID.Id, "@data", SqliteDatabase.Serialize(backupTarget));
        }

        public void Update(BackupTargetInfo backupTarget)
        {
            int changed = m_database.Execute("UPDATE backup_targets SET data = @data WHERE id = @id",
                "@id", backupTarget.ID.Id, "@data", SqliteDatabase.Serialize(backupTarget));
            // No changed row means the id is not stored; Update never inserts.
            if (changed == 0)
            {
                throw new KeyNotFoundException($"{backupTarget.ID} is not stored");
            }
        }

        public void Delete(RepositoryIdentifier identifier)
        {
            m_database.Execute("DELETE FROM backup_targets WHERE id = @id", "@id", identifier.Id);
        }

        public RepositoryIdentifier GetDefault()
        {
            var id = m_database.Query("SELECT repository_id FROM backup_target_default", reader => reader.GetString(0)).SingleOrDefault();
            return id == null ? null : new RepositoryIdentifier(id);
        }

        public void SetDefault(RepositoryIdentifier identifier)
        {
            if (identifier == null)
            {
                m_database.Execute("DELETE FROM backup_target_default");
            }
            else
            {
                // The slot must be 0 by the table's check, so the table holds at most one row and
                // INSERT OR REPLACE overwrites the previous default.
                m_database.Execute("INSERT OR REPLACE INTO backup_target_default (slot, repository_id) VALUES (0, @id)", "@id", identifier.Id);
            }
        }

        private List<BackupTargetInfo> Read(string sql, params object[] parameters)
        {
            // The default is read on its own connection before the repositories are read.
            var defaultId = GetDefault();
            var targets = m_database.Query(sql, reader => SqliteDatabase.Deserialize<BackupTargetInfo>(reader.GetString(0)), parameters);
            foreach (var target in targets)
            {
                target.IsDefaultRepository = target.ID.Equals(defaultId);
            }

            return targets;
        }
    }
}
