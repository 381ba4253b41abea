/*
 * Runs the wrapped engine twice per cluster: once on the caller's buffer and once on an identical
 * copy. It throws if the two results differ in any byte, and otherwise returns the result from the
 * caller's buffer. HasJournalModifcationsForCluster is forwarded unchanged.
 */
using System;


namespace NtfsSharp.Journal
{
    /// <summary>
    /// A wrapper class that verifies that the log operations performed by the wrapped class are idempotent
    /// </summary>
    internal class ClusterRecoveryEngineExtraValidationWrapper : IClusterRecoveryEngine
    {
        private IClusterRecoveryEngine m_innerEngine;

        public ClusterRecoveryEngineExtraValidationWrapper(IClusterRecoveryEngine innerEngine)
        {
            m_innerEngine = innerEngine;
        }

        public bool HasJournalModifcationsForCluster(ulong cluster)
        {
            return m_innerEngine.HasJournalModifcationsForCluster(cluster);
        }

        public byte[] RecoverCluster(ulong cluster, byte[] clusterData)
        {
            // The copy must be taken before the first inner call, since the inner engine may
            // rewrite clusterData in place.
            var clusterDataCopy = new byte[clusterData.Length];
            Array.Copy(clusterData, clusterDataCopy, clusterData.Length);
            var recovered = m_innerEngine.RecoverCluster(cluster, clusterData);
            var recoveredFromCopy = m_innerEngine.RecoverCluster(cluster, clusterDataCopy);
            for (int i = 0; i < clusterData.Length; i++)
            {
                if ( recovered[i] != recoveredFromCopy[i])
                {
                    throw new Exception("Non-idempotent journal operation detected");
                }
            }
            return recovered;
        }
    }
}
