/*
 * Persists VPG backup jobs and their VM and volume jobs as serialized XML rows in three tables,
 * each row keyed by its own id and naming the id of its parent. Add splits one job tree into rows
 * inside a single transaction, and the three GetAll overloads return one level at a time in
 * insertion order. The update methods change a single row through Change. The delete methods
 * remove rows of one table only, so each level is removed by its own call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Storage.Sqlite
{
    /// <summary>
    /// Backup jobs in three tables, one per level, each row naming its parent.
    /// </summary>
    public class BackupJobStorageRepository : IBackupJobStorageRepository
    {
        private readonly SqliteDatabase m_database;

        public BackupJobStorageRepository(SqliteDatabase database)
        {
            m_database = database;
        }

        /// <summary>
        /// Groups the jobs by the vpg_id column in rowid order, so one VPG's jobs keep the order
        /// they were added in; a VPG with no stored jobs has no key.
        /// </summary>
        public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAll()
        {
            var result = new Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>>();
            var rows = m_database.Query("SELECT vpg_id, data FROM vpg_backup_jobs ORDER BY rowid",
                reader => new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            foreach (var row in rows)
            {
                var vpgId = new ProtectionGroupIdentifier(row.Key);
                if (!result.ContainsKey(vpgId))
                {
                    result[vpgId] = new List<VpgBackupJobInfo>();
                }

                // The jobs come back without VMs because Add stores them that way; their VMs are
                // read per job with GetAll(BackupJobIdentifier).
                result[vpgId].Add(SqliteDatabase.Deserialize<VpgBackupJobInfo>(row.Value));
            }

            return result;
        }

        public IList<VmBackupJobInfo> GetAll(BackupJobIdentifier parentIdentifier)
        {
            // Matches on parent_id, the VPG job's id; the VM jobs come back without volumes, which
            // are read with GetAll(VmBackupJobIdentifier).
            return m_database.Query("SELECT data FROM vm_backup_jobs WHERE parent_id = @parent ORDER BY rowid",
                reader => SqliteDatabase.Deserialize<VmBackupJobInfo>(reader.GetString(0)), "@parent", parentIdentifier.Id);
        }

        public IList<VolumeBackupJobInfo> GetAll(VmBackupJobIdentifier parentIdentifier)
        {
            return m_database.Query("SELECT data FROM volume_backup_jobs WHERE parent_id = @parent ORDER BY rowid",
                reader => SqliteDatabase.Deserialize<VolumeBackupJobInfo>(reader.GetString(0)), "@parent", parentIdentifier.Id);
        }

        public void Add(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob)
        {
            m_database.InTransaction(connection =>
            {
                // The stored VPG row is serialized with its VM list cleared, so the VMs live only
                // in their own rows and are not stored twice.
                var vpgRow = backupJob.Copy();
                vpgRow.Vms.Clear();
                // A duplicate id violates a primary key and throws before the transaction commits,
                // so the rows already inserted for this tree are rolled back.
                SqliteDatabase.Execute(connection, "INSERT INTO vpg_backup_jobs (id, vpg_id, data) VALUES (@id, @vpg, @data)",
                    "@id", backupJob.BackupJobIdentifier.Id, "@vpg", vpgIdentifier.Id, "@data", SqliteDatabase.Serialize(vpgRow));

                foreach (var vm in backupJob.Vms)
                {
                    var vmRow = vm.Copy();
                    // The VM row is stored without volumes for the same reason; the volumes follow
                    // as rows of their own.
                    vmRow.Volumes.Clear();
                    SqliteDatabase.Execute(connection, "INSERT INTO vm_backup_jobs (id, parent_id, data) VALUES (@id, @parent, @data)",
                        "@id", vm.Identifier.Id, "@parent", backupJob.BackupJobIdentifier.Id, "@data", SqliteDatabase.Serialize(vmRow));

                    foreach (var volume in vm.Volumes)
                    {
                        // A volume row names its VM job's id as parent, not the VPG job's id.
                        SqliteDatabase.Execute(connection, "INSERT INTO volume_backup_jobs (id, parent_id, data) VALUES (@id, @parent, @data)",
                            "@id", volume.Identifier.Id, "@parent", vm.Identifier.Id, "@data", SqliteDatabase.Serialize(volume));
                    }
                }
            });
        }

        public void UpdateExpiryDate(BackupJobIdentifier identifier, DateTime expiryDateUtc)
        {
            // The expiry date is kept only inside the serialized data, not in a column, so it is
            // changed by reading, editing and rewriting the row.
            Change<VpgBackupJobInfo>("vpg_backup_jobs", identifier, job => job.ExpiryDateUtc = expiryDateUtc);
        }

        public void UpdateDataPoolId(VolumeBackupJobIdentifier identifier, DssDataPoolIdentifier dataPoolId)
        {
            Change<VolumeBackupJobInfo>("volume_backup_jobs", identifier, volume => volume.DataPoolIdentifier = dataPoolId);
        }

        public void DeleteAll(List<VolumeBackupJobIdentifier> identifiers)
        {
            Delete("volume_backup_jobs", identifiers);
        }

        public void DeleteAll(List<VmBackupJobIdentifier> identifiers)
        {
            Delete("vm_backup_jobs", identifiers);
        }

        public void DeleteAll(List<BackupJobIdentifier> identifiers)
        {
            Delete("vpg_backup_jobs", identifiers);
        }

        /// <summary>
        /// Reads the stored item, changes it and writes it back in one transaction; a missing item
        /// throws.
        /// </summary>
        private void Change<T>(string table, StringIdentifier identifier, Action<T> change)
        {
            m_database.InTransaction(connection =>
            {
                var data = SqliteDatabase.Query(connection, $"SELECT data FROM {table} WHERE id = @id",
                    reader => reader.GetString(0), "@id", identifier.Id).SingleOrDefault();
                // The id is the primary key, so the query returns at most one row and
                // SingleOrDefault gives null only when the item is missing.
                if (data == null)
                {
                    throw new KeyNotFoundException($"{identifier} is not stored");
                }

                var item = SqliteDatabase.Deserialize<T>(data);
                change(item);
                // The read and the write share one transaction; the exception above leaves it
                // uncommitted.
                SqliteDatabase.Execute(connection, $"UPDATE {table} SET data = @data WHERE id = @id",
                    "@id", identifier.Id, "@data", SqliteDatabase.Serialize(item));
            });
        }

        private void Delete(string table, IEnumerable<StringIdentifier> identifiers)
        {
            m_database.InTransaction(connection =>
            {
                foreach (var identifier in identifiers)
                {
                    // An id that is not stored deletes nothing and raises no error.
                    SqliteDatabase.Execute(connection, $"DELETE FROM {table} WHERE id = @id", "@id", identifier.Id);
                }
            });
        }
    }
}
