/*
 * Two WCF contracts over protection group checkpoints. The first queries checkpoint state, lists
 * or fetches checkpoints and resumes a group held on a critical checkpoint. The second lets a site
 * submit potential checkpoints, reserve checkpoint identifiers and insert application-consistent
 * checkpoints. Both are published under the contract name ICheckPointDispatcher in the same
 * namespace, every operation declares IxdavanException as its fault, and neither inherits IPing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Checkpoints;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.AppAware;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// The Name setting overrides the interface name, so this contract is exposed as
    /// ICheckPointDispatcher rather than IRemoteCheckpoints.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService", Name = "ICheckPointDispatcher")]
    public interface IRemoteCheckpoints
    {
        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        bool IsProtectionGroupOnCriticalCheckpoint(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// Returns a TimeSpan measured against the group's critical checkpoint; it pairs with the
        /// check above, which tells whether the group is on such a checkpoint at all.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        TimeSpan GetCriticalCheckpointTimeLeft(ProtectionGroupIdentifier identifier);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        void ResumeProtectionGroupOnCriticalCheckpoint(ProtectionGroupIdentifier identifier);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        ProtectionGroupCheckpointsStats GetVPGCheckpointsStats(ProtectionGroupIdentifier identifier);

        /// <summary>
        /// The null default only helps C# callers compiled against this interface; the message
        /// itself always carries the filter value, which may be null.
        /// </summary>
        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        List<Checkpoint> GetCheckpointList
        (
            ProtectionGroupIdentifier identifier,
            ProtectionGroupCheckpointFilterCriteria filterCriteria = null
        );

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        Checkpoint GetCheckpoint(ProtectionGroupIdentifier pgId, CheckpointIdentifier cpId);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        bool IsCheckpointsExist(ProtectionGroupIdentifier identifier);
    }

    /// <summary>
    /// Shares the ICheckPointDispatcher contract name with the interface above, so the two differ
    /// only as .NET types.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService", Name = "ICheckPointDispatcher")]
    public interface IRemoteCheckpointsEngine
    {   
        /// <summary>
        /// Checkpoints arrive keyed by protection group, so one call carries at most one checkpoint
        /// per group, all for the single protected site given.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void AddPotentialCheckpointsPerVpg
        (
            SiteIdentifier protectedSiteIdentifier, 
            IDictionary<ProtectionGroupIdentifier, Checkpoint> checkpoints
        );

        /// <summary>
        /// Takes a list of groups and answers with a dictionary keyed by group, one checkpoint
        /// identifier per key; duplicate groups in the list can only yield one entry.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        IDictionary<ProtectionGroupIdentifier, CheckpointIdentifier> GetAndIncrementCheckpointIdentifier
            (List<ProtectionGroupIdentifier> vpgs);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool CanInsertPotentialCheckpoints(ProtectionGroupIdentifier pgIdentifier);

        /// <summary>
        /// Takes a string context identifier plus the site, group and app-aware requests, and
        /// returns the result type for the inserted checkpoint.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        AppConsistentCheckpointResult InsertAppConsistentCheckpoint
        (
            String contextId,
            SiteIdentifier siteId,
            ProtectionGroupIdentifier vpgId,
            ICollection<AppAwareRequest> requests
        );
    }
}
