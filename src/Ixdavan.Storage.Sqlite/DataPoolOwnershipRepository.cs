/*
 * Records the local site's data pools as repository and pool id pairs in one table whose primary
 * key is the pair. Pools are listed grouped by repository or for one repository, in the order they
 * were added, and single pairs are added, checked and removed.
 */
using System.Collections.Generic;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;

namespace Ixdavan.Storage.Sqlite
{
    public class DataPoolOwnershipRepository : IDataPoolOwnershipRepository
    {
        private readonly SqliteDatabase m_database;

        public DataPoolOwnershipRepository(SqliteDatabase database)
        {
            m_database = database;
        }

        public Dictionary<RepositoryIdentifier, List<DssDataPoolIdentifier>> GetDataPoolsOwnedByLocalSite()
        {
            // Only repositories that own a pool get a key; rows (R1,P1), (R2,P3), (R1,P2) give R1
            // with [P1, P2] and R2 with [P3].
            var result = new Dictionary<RepositoryIdentifier, List<DssDataPoolIdentifier>>();
            var rows = m_database.Query("SELECT repository_id, pool_id FROM data_pool_ownership ORDER BY rowid",
                reader => new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
            foreach (var row in rows)
            {
                var repositoryId = new RepositoryIdentifier(row.Key);
                if (!result.ContainsKey(repositoryId))
                {
                    result[repositoryId] = new List<DssDataPoolIdentifier>();
                }

                result[repositoryId].Add(new DssDataPoolIdentifier(row.Value));
            }

            return result;
        }

        public List<DssDataPoolIdentifier> GetDataPoolsOwnedByLocalSite(RepositoryIdentifier repositoryId)
        {
            return m_database.Query("SELECT pool_id FROM data_pool_ownership WHERE repository_id = @repository ORDER BY rowid",
                reader => new DssDataPoolIdentifier(reader.GetString(0)), "@repository", repositoryId.Id);
        }

        /// <summary>
        /// Adding a pool already owned changes nothing.
        /// </summary>
        public void AddLocalSiteOwnedDataPool(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
        {
            // OR IGNORE turns the primary-key conflict of a stored pair into a no-op.
            m_database.Execute("INSERT OR IGNORE INTO data_pool_ownership (repository_id, pool_id) VALUES (@repository, @pool)",
                "@repository", repositoryId.Id, "@pool", poolId.Id);
        }

        public bool IsDataPoolOwnedByLocalSite(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
        {
            // Each matching row yields true, and the composite key allows at most one, so the
            // count is 0 or 1.
            return m_database.Query("SELECT 1 FROM data_pool_ownership WHERE repository_id = @repository AND pool_id = @pool",
                reader => true, "@repository", repositoryId.Id, "@pool", poolId.Id).Count > 0;
        }

        public void DeleteLocalSiteOwnedDataPool(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
        {
            // Deleting a pair that is not stored changes nothing and does not throw.
            m_database.Execute("DELETE FROM data_pool_ownership WHERE repository_id = @repository AND pool_id = @pool",
                "@repository", repositoryId.Id, "@pool", poolId.Id);
        }
    }
}
