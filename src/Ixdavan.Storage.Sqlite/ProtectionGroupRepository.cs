/*
 * Stores each VPG's settings as one serialized row keyed by the VPG id and returns them in rowid
 * order.
 */
using System.Collections.Generic;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Storage.Sqlite
{
    public class ProtectionGroupRepository : IProtectionGroupRepository
    {
        private readonly SqliteDatabase m_database;

        public ProtectionGroupRepository(SqliteDatabase database)
        {
            m_database = database;
        }

        public List<ProtectionGroupSettings> GetAll()
        {
            return m_database.Query("SELECT data FROM protection_groups ORDER BY rowid",
                reader => SqliteDatabase.Deserialize<ProtectionGroupSettings>(reader.GetString(0)));
        }

        public void Save(ProtectionGroupSettings settings)
        {
            // REPLACE deletes the stored row and inserts a new one, which gets a new rowid, so
            // replaced settings move to the end of GetAll's order.
            m_database.Execute("INSERT OR REPLACE INTO protection_groups (id, data) VALUES (@id, @data)",
                "@id", settings.Identifier.Id, "@data", SqliteDatabase.Serialize(settings));
        }

        public void Delete(ProtectionGroupIdentifier identifier)
        {
            // An id that is not stored deletes nothing.
            m_database.Execute("DELETE FROM protection_groups WHERE id = @id", "@id", identifier.Id);
        }
    }
}
