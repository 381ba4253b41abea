/*
 * Keeps which data pools of which backup repository the local site owns, as repository and pool
 * pairs that can be listed for every repository or for one, added, checked and removed one pair at
 * a time.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;

namespace Ixdavan.Storage.Interfaces
{
    /// <summary>
    /// The data pools of each repository that the local site owns.
    /// </summary>
    public interface IDataPoolOwnershipRepository
    {
        Dictionary<RepositoryIdentifier, List<DssDataPoolIdentifier>> GetDataPoolsOwnedByLocalSite();

        List<DssDataPoolIdentifier> GetDataPoolsOwnedByLocalSite(RepositoryIdentifier repositoryId);

        void AddLocalSiteOwnedDataPool(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);

        bool IsDataPoolOwnedByLocalSite(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);

        void DeleteLocalSiteOwnedDataPool(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);
    }
}
