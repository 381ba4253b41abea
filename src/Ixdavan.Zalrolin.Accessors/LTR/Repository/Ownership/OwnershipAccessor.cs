/*
 * Exposes records of which data pools the local site owns, per backup repository, by forwarding
 * each IOwnershipAccessor call to an injected ownership repository with no added logic. The
 * accessor's "FromStore", "ToStore" and "InStore" names map one to one onto the repository's
 * methods, and removal maps to its delete call.
 */
using System.Collections.Generic;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Ownership
{
	internal class OwnershipAccessor : IOwnershipAccessor
	{
		public OwnershipAccessor(IDataPoolOwnershipRepository ownershipRepository)
		{
			m_ownershipRepository = ownershipRepository;
		}


		/// <summary>
		/// Returns the repository's map from repository identifier to locally owned pools without
		/// filtering or copying it.
		/// </summary>
		public Dictionary<RepositoryIdentifier, List<DssDataPoolIdentifier>> GetDataPoolsOwnedByLocalSiteFromStore()
		{
			return m_ownershipRepository.GetDataPoolsOwnedByLocalSite();
		}

		public List<DssDataPoolIdentifier> GetDataPoolsOwnedByLocalSiteFromStore(RepositoryIdentifier repositoryId)
		{
			return m_ownershipRepository.GetDataPoolsOwnedByLocalSite(repositoryId);
		}

		public void AddLocalSiteOwnedDataPoolToStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
		{
			m_ownershipRepository.AddLocalSiteOwnedDataPool(repositoryId, poolId);
		}

		public bool IsDataPoolOwnedByLocalSiteInStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
		{
			return m_ownershipRepository.IsDataPoolOwnedByLocalSite(repositoryId, poolId);
		}

		/// <summary>
		/// Deletion is delegated as is; this accessor does not check ownership before removing the
		/// record.
		/// </summary>
		public void RemoveLocalSiteOwnedDataPoolFromStore(RepositoryIdentifier repositoryId, DssDataPoolIdentifier poolId)
		{
			m_ownershipRepository.DeleteLocalSiteOwnedDataPool(repositoryId, poolId);
		}

		private readonly IDataPoolOwnershipRepository m_ownershipRepository;
	}
}
