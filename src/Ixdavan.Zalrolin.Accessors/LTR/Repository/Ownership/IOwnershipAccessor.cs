/*
 * Declares access to a store that records which data pools the local site owns, grouped by
 * repository. It can read the pools for all repositories or for one, test a single pool, and add
 * or remove one. The initializer binds it to OwnershipAccessor.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Ownership
{
    public interface IOwnershipAccessor
    {
        Dictionary<RepositoryIdentifier, List<DssDataPoolIdentifier>> GetDataPoolsOwnedByLocalSiteFromStore();
        List<DssDataPoolIdentifier> GetDataPoolsOwnedByLocalSiteFromStore(RepositoryIdentifier repositoryId);
        void AddLocalSiteOwnedDataPoolToStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);
        bool IsDataPoolOwnedByLocalSiteInStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);
        void RemoveLocalSiteOwnedDataPoolFromStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId);
    }
}
