namespace NtfsSharp.Journal
{
    /// <summary>
    /// A cluster recovery engine.
    /// Given a Lcn,
    /// allows to determine whether the correpsonding cluster has relevant journal modifications.
    /// It allows recovering the data within the cluster according to journal.
    /// </summary>
    internal interface IClusterRecoveryEngine
    {
        /// <summary>
        /// The cluster argument is an LCN.
        /// </summary>
        bool HasJournalModifcationsForCluster(ulong cluster);

        /// <summary>
        /// Returns the cluster contents with the journal's changes applied to clusterData.
        /// </summary>
        byte[] RecoverCluster(ulong cluster, byte[] clusterData);
    }
}
