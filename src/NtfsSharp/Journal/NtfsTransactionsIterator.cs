/*
 * Groups the log-record stream into transactions. Records pile up until a ForgetTransaction
 * record, and then come out in log order as one committed transaction; the ForgetTransaction
 * record itself is not included. Checkpoint records are skipped. When the stream ends, any
 * leftover records come out once as an uncommitted transaction, newest first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Log;
using NtfsSharp.Index;

namespace NtfsSharp.Journal
{
    internal class NtfsTransactionsIterator : IEnumerator<NtfsTransaction>
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This is read once when the type is initialised, so later changes to the logger level do
        /// not affect it.
        /// </summary>
        private static bool s_debugPrints = s_logger.IsDebugEnabled;

        private NtfsTransaction m_current;
        private LinkedList<LogRecord> m_uncommitted;
        private IEnumerator<LogRecord> m_recordsIterator;

        public NtfsTransactionsIterator(IEnumerator<LogRecord> recordsIterator)
        {
            m_recordsIterator = recordsIterator;
            this.Reset();
        }

        public NtfsTransaction Current => m_current;

        object System.Collections.IEnumerator.Current => m_current;

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            while (m_recordsIterator.MoveNext())
            {
                var record = m_recordsIterator.Current;
                if (s_debugPrints)
                    s_logger.Info(record.GetVerboseString());

                if (record.IsCheckpoint)
                    continue;

                if (record.RedoOp == LogOperationTypes.ForgetTransaction)
                {
                    m_current = new NtfsTransaction(m_uncommitted.ToArray(), true);
                    m_uncommitted.Clear();
                    return true;
                }

                m_uncommitted.AddLast(record);
            }

            // An empty buffer at the end of the stream means every record has been emitted, so
            // iteration finishes.
            if (m_uncommitted.Count == 0)
                return false;

            // Walking back from the last node yields the leftover records newest first.
            var records = new List<LogRecord>();
            var last = m_uncommitted.Last;
            do
            {
                records.Add(last.Value);
                last = last.Previous;
            } while (last != null);

            m_current = new NtfsTransaction(records.ToArray(), false);
            m_uncommitted.Clear();
            return true;
        }

        public void Reset()
        {
            m_uncommitted = new LinkedList<LogRecord>();
            // Resetting also rewinds the underlying record iterator, so enumeration starts again
            // from the first log record.
            m_recordsIterator.Reset();
            m_current = null;
        }
    }
}
