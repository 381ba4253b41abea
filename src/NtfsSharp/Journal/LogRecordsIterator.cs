/*
 * Walks the circular NTFS log file forward from the restart header's oldest client LSN and yields
 * log records in LSN order. Reset turns that LSN into a page number and an offset within the page.
 * MoveNext parses the record at the current position and requires its LSN to equal the expected
 * one. It follows records that continue across pages, then computes the next expected LSN from the
 * new page and offset. Iteration stops at an invalid LSN, at a missing page, or at a page whose
 * last LSN has an older sequence number, since such pages were not rewritten in the current pass
 * over the file.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    /// <summary>
    ///     iterate an enumerable of LogPage to an enumerable of log records
    /// </summary>
    internal class LogRecordsIterator : IEnumerator<LogRecord>
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly RestartHeader m_restartHeader;
        private LogPagesCollection m_logPages;
        private LogRecord m_current;
        private Lsn m_currentLsn;
        private ulong m_currentSeqNum;
        private ulong m_offsetBytes;
        private ulong m_pageNumber;
        private int m_offsetInPage;
        private LogPage m_currentLogPage;
        private bool m_done;

        public LogRecordsIterator(RestartHeader restartHeader, LogPagesCollection logPages)
        {
            m_restartHeader = restartHeader;
            m_logPages = logPages;

            Reset();
        }

        public LogRecord Current => m_current;

        object System.Collections.IEnumerator.Current => m_current;

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            if (m_done)
                return false;

            var record = new LogRecord();
            var recordSize = record.Init(new PartialArray(m_currentLogPage.Data, m_offsetInPage), m_restartHeader);
            m_offsetInPage += recordSize;

            // An invalid LSN in the record header marks the end of the log, so iteration stops for
            // good.
            if (!record.Lsn.IsValid)
            {
                s_logger.Info("reached end LSN");
                m_done = true;
                return false;
            }
            if (!record.Lsn.Equals(m_currentLsn))
                throw new Exception($"LSN mismatch {record.Lsn}!={m_currentLsn}");

            // A record that continues must have filled its page exactly; otherwise the log is
            // inconsistent. Continuation data on the next page starts after the page header, at
            // LogRecordDataOffset.
            while (!record.IsComplete)
            {
                if (m_offsetInPage < m_currentLogPage.Data.Length)
                    throw new Exception("incomplete record not at end of page");

                this.IncPageNumber(ref m_pageNumber, ref m_currentSeqNum);
                m_currentLogPage = m_logPages[m_pageNumber];

                if (m_currentLogPage == null)
                {
                    throw new Exception("no new page, in the middle of a record");
                }

                // A page from an earlier sequence number ends the walk, leaving the record
                // incomplete and unreturned.
                if (m_currentLogPage.LastLsn.CompareSeqNum(m_currentSeqNum) < 0)
                {
                    break;
                }

                m_offsetInPage = m_restartHeader.LogRecordDataOffset;
                recordSize = record.FillData(new PartialArray(m_currentLogPage.Data, m_offsetInPage));
                m_offsetInPage += recordSize;
            }

            if (!record.IsComplete)
            {
                m_done = true;
                return false;
            }

            // When this page's last LSN equals the expected LSN, no more records start on the
            // page, so the walk moves to the next page.
            if (m_currentLogPage.LastLsn.Equals(m_currentLsn))
            {
                this.IncPageNumber(ref m_pageNumber, ref m_currentSeqNum);
                m_currentLogPage = LoadLogPage(m_pageNumber, m_currentSeqNum);

                if (m_currentLogPage == null)
                {
                    m_done = true;
                }
                else
                {
                    m_offsetInPage = m_restartHeader.LogRecordDataOffset;
                }
            }
            else
            {
                // Records start on 8-byte boundaries, so offset 45 becomes 48.
                m_offsetInPage = AllignTo64bit(m_offsetInPage);
            }
            m_currentLsn = this.CalcLsn(m_pageNumber, m_offsetInPage, m_currentSeqNum);
            m_current = record;
            return true;
        }

        public void Reset()
        {
            m_current = null;
            m_currentLogPage = null;
            m_done = false;

            m_currentLsn = m_restartHeader.ClientOldestSln;
            m_currentSeqNum = m_currentLsn.SeqNum;
            m_offsetBytes = m_currentLsn.OffsetBytes;

            // For example, a byte offset of 0x5030 with 4096-byte pages gives page 5 and offset
            // 48.
            m_pageNumber = m_offsetBytes / m_restartHeader.LogPageSizeBytes;
            m_offsetInPage = (int)(m_offsetBytes % m_restartHeader.LogPageSizeBytes);
            m_currentLogPage = LoadLogPage(m_pageNumber, m_currentSeqNum);
        }

        #region private funcs

        private static int AllignTo64bit(int offsetInPage)
        {
            int mod8 = offsetInPage % 8;
            if (mod8 == 0)
                return offsetInPage;

            return offsetInPage + 8 - mod8;
        }

        private Lsn CalcLsn(ulong pageNumber, int offsetInPage, ulong curSeqNum)
        {
            // The sequence number fills the bits above FileSizeBits, and the byte offset is stored
            // in 8-byte units. Page 3 at offset 48 with 4096-byte pages gives 12336 >> 3 = 1542.
            var lsn = curSeqNum << m_restartHeader.FileSizeBits;
            ulong offsetForPage = pageNumber * m_restartHeader.LogPageSizeBytes + (ulong)offsetInPage;
            lsn |= (offsetForPage >> 3);
            return m_restartHeader.GenLsn(lsn);
        }

        private LogPage LoadLogPage(ulong pageNumber, ulong curSeqNum)
        {
            var logPage = m_logPages[pageNumber];

            // A page stamped with an older sequence number is treated as absent, so callers see
            // null.
            if (logPage != null && logPage.LastLsn.CompareSeqNum(curSeqNum) < 0)
            {
                s_logger.Info("LogPage last LSN seqNum is smaller than curSeqNum (page {0})", pageNumber);
                return null;
            }

            return logPage;
        }

        private void IncPageNumber(ref ulong pageNumber, ref ulong seqNum)
        {
            pageNumber += 1;
            // Past the last page the walk wraps to FirstLogPage and starts a new sequence number.
            // The sequence number wraps to 0 after MaxSeqNum.
            if (pageNumber >= m_restartHeader.FileSizePages)
            {
                pageNumber = m_restartHeader.FirstLogPage;
                ++seqNum;
                if (seqNum > m_restartHeader.MaxSeqNum)
                    seqNum = 0;
            }
        }

        #endregion
    }
}
