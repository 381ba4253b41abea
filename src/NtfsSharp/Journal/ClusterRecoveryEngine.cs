/*
 * Replays NTFS journal operations onto raw cluster buffers without doing any IO itself. The
 * constructor walks every transaction once and builds an operation for each log record. It uses
 * redo operations for committed transactions and undo operations for the rest, and indexes each
 * operation by its TargetLcn. A caller that has just read a cluster asks
 * HasJournalModifcationsForCluster and, if it returns true, passes the bytes to RecoverCluster.
 * RecoverCluster applies that cluster's operations in the order they were indexed and writes the
 * result back into the same array.
 */
using System.Collections.Generic;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    /// <summary>
    /// Implements the cluster recovery logic by applying "redo" log operations
    /// that describe the cluster. This class does not do any IO operations, it's 
    /// instead defined to react upon IO operations.
    /// </summary>
    internal class ClusterRecoveryEngine : IClusterRecoveryEngine
    {
        // This is the Dicitionary used to add the log operations using their respective
        // TargetLcn as they key.
        private Dictionary<ulong, List<ILogOperation>> m_clusterLogOperations = new Dictionary<ulong, List<ILogOperation>>();

        /// <summary>
        /// Passed unchanged to every ExecLogOperation call, together with m_restartHeader.
        /// </summary>
        private Ntfs m_partition;

        private RestartHeader m_restartHeader;

        private readonly bool m_validateJournalRecords;

        private static Logger s_logger = LogManager.GetCurrentClassLogger();

        public ClusterRecoveryEngine(
            Ntfs partition,
            RestartHeader restartHeader,
            IEnumerable<NtfsTransaction> transactions,
            bool validateJournalRecords)
        {
            m_partition = partition;
            m_restartHeader = restartHeader;
            // Must be assigned before IterrateOverLsns runs, because the operation factory there
            // is built from this flag.
            m_validateJournalRecords = validateJournalRecords;

            IterrateOverLsns(transactions);
        }

        public bool HasJournalModifcationsForCluster(ulong cluster)
        {
            return m_clusterLogOperations.ContainsKey(cluster);
        }

        /// <summary>
        /// Modifies clusterData in place and returns the same array; a cluster with no indexed
        /// operations comes back unchanged.
        /// </summary>
        public byte[] RecoverCluster(ulong cluster, byte[] clusterData)
        {
            PlayOperationsOnCluster(cluster, clusterData);
            return clusterData;
        }

        /// <summary>
        /// Applies each operation to a scratch copy so that a failing operation cannot leave
        /// partial changes. On success the scratch bytes are committed into data; on failure data
        /// is copied back over the scratch. Returns the number of operations that succeeded, or -1
        /// when the cluster has no operations.
        /// </summary>
        private int PlayOperationsOnCluster(ulong clusterNumber, byte[] data)
        {
            List<ILogOperation> logOperations;
            if (!m_clusterLogOperations.TryGetValue(clusterNumber, out logOperations))
                return -1;
            var modifiedData = new byte[data.Length];
            System.Array.Copy(data, modifiedData, data.Length);
            int played = 0;
            // Operations run in insertion order, so each one sees the bytes left by the successful
            // operations before it.
            foreach (var op in logOperations)
            {
                var isSuccess = op.ExecLogOperation(modifiedData, m_partition, m_restartHeader);
                if (isSuccess)
                    System.Array.Copy(modifiedData, data, data.Length);
                else
                    System.Array.Copy(data, modifiedData, data.Length);

                if (isSuccess)
                {
                    played++;
                    s_logger.Debug("Played " + op);
                }
                else
                {
                    s_logger.Debug("Rolled-back " + op);
                }
            }
            s_logger.Info("Played {0} operations on cluster {1}", new object[] { played, clusterNumber });
            return played;
        }

        private void IterrateOverLsns(IEnumerable<NtfsTransaction> transactions)
        {
            var factory = new LogOperationsFactory(m_validateJournalRecords);
            foreach (var trans in transactions)
            {
                foreach (LogRecord logRecord in trans)
                {
                    ILogOperation operation;
                    // Committed transactions are replayed forward; uncommitted ones are reverted
                    // with undo operations.
                    if (trans.IsCommitted)
                    {
                        operation = factory.CreateRedoOperation(logRecord);
                    }
                    else
                    {
                        operation = factory.CreateUndoOperation(logRecord);
                    }
                    // A null from the factory means the record yields no cluster operation, so
                    // nothing is indexed for it.
                    if (operation == null)
                        continue;
                    AddToClusterLog(operation);
                }
            }
        }

        /// <summary>
        /// Several operations can target the same LCN; they share one list, and its order fixes
        /// their replay order.
        /// </summary>
        private void AddToClusterLog(ILogOperation op)
        {
            List<ILogOperation> ops;
            if ( !m_clusterLogOperations.TryGetValue(op.TargetLcn, out ops))
            {
                ops = new List<ILogOperation>();
                m_clusterLogOperations.Add(op.TargetLcn, ops);
            }
            ops.Add(op);
        }
    }
}
