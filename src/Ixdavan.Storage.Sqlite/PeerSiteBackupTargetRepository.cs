/*
 * Stores peer-site backup repositories as serialized rows, with the owners and the default flag
 * also kept as columns. TryGet, Get and IsExists read OwnersScope.Current and filter by owners
 * when it is set, while GetAll, Delete and GetDefault take owners explicitly or not at all. Add
 * and Update both go through Store, which, in one transaction, clears the owners' other defaults
 * before writing a repository flagged default. Read takes the flag from the is_default column
 * rather than from the serialized item.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.CallContextHandler;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Storage.Sqlite
{
    /// <summary>
    /// Peer-site repositories by owners. Lookups by id keep to the owners of the open OwnersScope,
    /// if any. Storing a repository flagged default clears the flag of the owners' other ones.
    /// </summary>
    public class PeerSiteBackupTargetRepository : IPeerSiteBackupTargetRepository
    {
        private const string c_select = "SELECT data, is_default FROM peer_backup_targets";
        private readonly SqliteDatabase m_database;

        public PeerSiteBackupTargetRepository(SqliteDatabase database)
        {
            m_database = database;
        }

        public PeerSiteBackupTargetInfo TryGet(RepositoryIdentifier repositoryId)
        {
            OwnersIdentifier owners = OwnersScope.Current;
            // With no scope open the id alone decides; the id is the primary key, so either query
            // returns at most one row.
            return owners == null
                ? Read(c_select + " WHERE id = @id", "@id", repositoryId?.Id).SingleOrDefault()
                : Read(c_select + " WHERE id = @id AND owners = @owners", "@id", repositoryId?.Id, "@owners", owners.Id).SingleOrDefault();
        }

        public PeerSiteBackupTargetInfo Get(RepositoryIdentifier repositoryId)
        {
            var target = TryGet(repositoryId);
            if (target == null)
            {
                throw new KeyNotFoundException($"{repositoryId} is not stored for owners {OwnersScope.Current}");
            }

            return target;
        }

        public List<PeerSiteBackupTargetInfo> GetAll(OwnersIdentifier ownersIdentifier)
        {
            return Read(c_select + " WHERE owners = @owners ORDER BY rowid", "@owners", ownersIdentifier.Id);
        }

        public List<PeerSiteBackupTargetInfo> GetAll()
        {
            return Read(c_select + " ORDER BY rowid");
        }

        public bool IsExists(RepositoryIdentifier repositoryId)
        {
            return TryGet(repositoryId) != null;
        }

        public void Add(PeerSiteBackupTargetInfo repository)
        {
            Store(repository, "INSERT INTO peer_backup_targets (id, owners, is_default, data) VALUES (@id, @owners, @default, @data)");
        }

        public void Update(PeerSiteBackupTargetInfo repository)
        {
            Store(repository, "UPDATE peer_backup_targets SET owners = @owners, is_default = @default, data = @data WHERE id = @id");
        }

        public void Delete(RepositoryIdentifier repositoryId)
        {
            // Deletes by id whatever OwnersScope is open.
            m_database.Execute("DELETE FROM peer_backup_targets WHERE id = @id", "@id", repositoryId.Id);
        }

        public RepositoryIdentifier GetDefault(OwnersIdentifier ownersIdentifier)
        {
            // Store clears other defaults before setting one, so one row is expected; null when
            // the owners have no default.
            var id = m_database.Query("SELECT id FROM peer_backup_targets WHERE owners = @owners AND is_default = 1",
                reader => reader.GetString(0), "@owners", ownersIdentifier.Id).FirstOrDefault();
            return id == null ? null : new RepositoryIdentifier(id);
        }

        private void Store(PeerSiteBackupTargetInfo repository, string sql)
        {
            m_database.InTransaction(connection =>
            {
                // Example: owners O with default A and plain B; storing B flagged default sets A
                // and B to 0, then writes B with 1, so GetDefault(O) returns B.
                if (repository.IsDefaultRepository)
                {
                    SqliteDatabase.Execute(connection, "UPDATE peer_backup_targets SET is_default = 0 WHERE owners = @owners",
                        "@owners", repository.OwningPeerSiteIdentifier.Id);
                }

                int changed = SqliteDatabase.Execute(connection, sql, "@id", repository.ID.Id, "@owners", repository.OwningPeerSiteIdentifier.Id,
                    "@default", repository.IsDefaultRepository ? 1 : 0, "@data", SqliteDatabase.Serialize(repository));
                // For Update a missing id changes nothing and throws here, which also rolls back
                // the clearing above; an INSERT either adds one row or throws on a duplicate id.
                if (changed == 0)
                {
                    throw new KeyNotFoundException($"{repository.ID} is not stored");
                }
            });
        }

        private List<PeerSiteBackupTargetInfo> Read(string sql, params object[] parameters)
        {
            return m_database.Query(sql, reader =>
            {
                var target = SqliteDatabase.Deserialize<PeerSiteBackupTargetInfo>(reader.GetString(0));
                // The column, not the serialized copy, sets the flag, so a repository whose
                // default was cleared by Store for another repository reads as non-default.
                target.IsDefaultRepository = reader.GetInt64(1) != 0;
                return target;
            }, parameters);
        }
    }
}
