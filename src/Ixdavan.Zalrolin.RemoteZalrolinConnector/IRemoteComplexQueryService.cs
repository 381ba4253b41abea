/*
 * Complex queries a site answers for its peer, each returning one aggregated result object instead
 * of many small calls. They cover recovery data and test information for protection groups,
 * context for a VM or a vApp, cache updates, VCD targets, restore entities, and backup jobs and
 * contents. Method names mark whether the data is built for the remote, local or current site. The
 * interface inherits Ping but carries no WCF attributes.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.ComplexQueries;
using Ixdavan.Zalrolin.Common.ComplexQueries.Restore;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteComplexQueryService : IPing
    {
        VpgRecoveryDataComplexQuery GetVpgRemoteDataComplexQueryForRemoteSite(ProtectionGroupIdentifier protectionGroupIdentifier);
        VirtualMachineContextComplexQuery GetVirtualMachineContextComplexQueryForLocalSite(VMIdentifier vmIdentifier);
        /// <summary>
        /// The vApp is queried together with an explicit list of its VMs; the VCD variant below
        /// takes the same list beside a VCD vApp identifier and returns the same result type.
        /// </summary>
        VappContextComplexQuery GetVappContextComplexQueryForLocalSite(VAppIdentifier vAppIdentifier, List<VMIdentifier> vmIdentifiers);
        VappContextComplexQuery GetVCDVappContextComplexQueryForLocalSite(VCDVAppIdentifier vcdvAppIdentifier, List<VMIdentifier> vmIdentifiers);
        Dictionary<ProtectionGroupIdentifier, VpgTestScreenComplexQueryData> GetSiteProtectionGroupsTestInfoForRemoteSite();
        VqCacheUpdateComplexQuery GetVqCacheUpdateComplexQueryForCurrentSite();
        PotentialVCDTargetComplexQuery GetPotentialVCDTargetComplexQueryForCurrentSite();
        PotentialRestoreEntitiesComplexQuery GetPotentialRestoreEntitiesComplexQueryForCurrentSite();
        /// <summary>
        /// Backup jobs can be selected by VPG name here or by repository in the next method; both
        /// return the same query type.
        /// </summary>
        BackupJobsComplexQuery GetBackupJobsComplexQueryByVpgNameForCurrentSite(string vpgName);
        BackupJobsComplexQuery GetBackupJobsComplexQueryByTargetForCurrentSite(RepositoryIdentifier repositoryIdentifier);
        /// <summary>
        /// Contents are narrowed by both a repository and a backup job.
        /// </summary>
        BackupContentsComplexQuery GetBackupContentsComplexQueryForCurrentSite(RepositoryIdentifier repositoryIdentifier,
            BackupJobIdentifier backupJobIdentifier);
    }
}
