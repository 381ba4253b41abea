/*
 * Exposes the journal's log records as an enumerable sequence. Each GetEnumerator call builds a
 * new LogRecordsIterator over the stored restart header and page collection, so each enumeration
 * starts from a fresh iterator.
 */
using System.Collections;
using System.Collections.Generic;

namespace NtfsSharp.Journal
{
    public class LogRecordsCollection : IEnumerable<LogRecord>
    {
        private RestartHeader m_restartHeader;
        private LogPagesCollection m_logPages;

        public LogRecordsCollection(RestartHeader restartHeader, LogPagesCollection logPages)
        {
            m_restartHeader = restartHeader;
            m_logPages = logPages;
        }

        public IEnumerator<LogRecord> GetEnumerator()
        {
            return new LogRecordsIterator(m_restartHeader, m_logPages);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
