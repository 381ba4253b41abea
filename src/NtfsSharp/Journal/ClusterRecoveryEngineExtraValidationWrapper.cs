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
            var clusteData2 = new byte[clusterData.Length];
            Array.Copy(clusterData, clusteData2, clusterData.Length);
            var res1 = m_innerEngine.RecoverCluster(cluster, clusterData);
            var res2 = m_innerEngine.RecoverCluster(cluster, clusteData2);
            for (int i = 0; i < clusterData.Length; i++)
            {
                if ( res1[i] != res2[i])
                {
                    throw new Exception("Non-idempotent journal operation detected");
                }
            }
            return res1;
        }
    }
}
