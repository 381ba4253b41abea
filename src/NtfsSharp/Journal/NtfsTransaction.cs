using System.Collections;
using System.Collections.Generic;

namespace NtfsSharp.Journal
{
    /// <summary>
    ///     Each instance of this class represents an NTFS transaction as recorded in the NTFS journal.
    ///     These transactions are not ACID (for example they don't provide isolation), but provide
    ///     the baseline capability to identify complete transactions in the journal.
    /// </summary>
    public class NtfsTransaction : IEnumerable<LogRecord>
    {
        /// <summary>
        /// Committed transactions hold records in log order, while the trailing unfinished one
        /// holds them newest first.
        /// </summary>
        private LogRecord[] m_records;

        internal NtfsTransaction(LogRecord[] records, bool isCommitted)
        {
            m_records = records;
            IsCommitted = isCommitted;
        }

        /// <summary>
        /// False only for the trailing group of records that was not closed by a ForgetTransaction
        /// record.
        /// </summary>
        public bool IsCommitted { get; private set; }

        #region Generic Enumerator members

        public IEnumerator<LogRecord> GetEnumerator()
        {
            return ((IEnumerable<LogRecord>)m_records).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_records.GetEnumerator();
        }

        #endregion
    }
}
