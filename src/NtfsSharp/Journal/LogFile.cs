/*
 * Opens the NTFS log file from its data attribute. It first picks a restart header, then builds
 * the page and record collections on top of it, and enumerates the records grouped as
 * NtfsTransaction values. The constructor order matters because both collections read
 * m_restartHeader, which ReadRestartPages must already have set. The partition's
 * IgnoreRedoUndoMismatches setting is stored, inverted, in m_validateJournalRecords.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    public class LogFile : IEnumerable<NtfsTransaction>
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private RestartHeader m_restartHeader;
        private MftRecordAttribute m_journalData;
        private ushort m_sectorSizeBytes;
        private Ntfs m_partition;
        private LogPagesCollection m_logPages;
        private LogRecordsCollection m_logRecords;
        private bool m_validateJournalRecords = true;

        internal LogFile(Ntfs partition,
                         MftRecordAttribute journalData)
        {
            m_partition = partition;
            m_sectorSizeBytes = partition.Vbr.SectorSizeBytes;
            m_validateJournalRecords = !partition.Settings.IgnoreRedoUndoMismatches;
            m_journalData = journalData;
            ReadRestartPages(journalData);

            m_logPages = new LogPagesCollection(m_restartHeader, m_journalData, m_sectorSizeBytes);
            m_logRecords = new LogRecordsCollection(m_restartHeader, m_logPages);
        }


        public RestartHeader RestartHeader
        {
            get
            {
                return m_restartHeader;
            }
        }

        public LogPagesCollection Pages
        {
            get { return m_logPages; }
        }

        public LogRecordsCollection LogRecords
        {
            get { return m_logRecords; }
        }


        /// <summary>
        /// Reads the two restart pages at offsets 0 and pageSize and keeps the better one. A page
        /// whose RestartHeader constructor throws is logged and treated as missing.
        /// </summary>
        private void ReadRestartPages(MftRecordAttribute journalData)
        {
            var headers = new RestartHeader[2];
            // These are the same two fields RestartHeader checks at 0x10 and 0x14. The value at 20
            // is used as the page size unless it falls outside 4096 to 8192, in which case the
            // value at 16 replaces it.
            var buf = journalData.ReadFully(16, 4);
            var defaultsize = BitConverter.ToUInt32(buf, 0);

            buf = journalData.ReadFully(20, 4);
            var pageSize = BitConverter.ToUInt32(buf, 0);

            if (pageSize < 4096 || pageSize > 8192)
            {
                pageSize = defaultsize;
            }
            for (ulong i = 0; i < 2; i++)
            {
                try
                {
                    var offset = pageSize * i;
                    headers[i] = new RestartHeader(journalData.ReadFully(offset, pageSize), m_sectorSizeBytes);
                }
                catch (Exception e)
                {
                    s_logger.Info("exception {0} (restartHeader {1})", e.Message, i);
                }
            }

            m_restartHeader = null;
            if (headers[0] == null)
            {
                m_restartHeader = headers[1];
            }
            else if (headers[1] == null)
            {
                m_restartHeader = headers[0];
            }
            else
            {
                s_logger.Info("headers[0].CurrentLsn={0}", headers[0].CurrentLsn);
                s_logger.Info("headers[1].CurrentLsn={0}", headers[1].CurrentLsn);
                // When both pages are readable, the one whose raw CurrentLsn value is greater
                // wins, and on a tie the second page is used. The method throws only when both
                // pages failed.
                var comp = headers[0].CurrentLsn.CompareTo(headers[1].CurrentLsn);
                m_restartHeader = comp > 0 ? headers[0] : headers[1];
            }

            if (m_restartHeader == null) throw new Exception("no good restart page");

            s_logger.Info("RestartHeader: {0}={1}, {2}={3}, {4}={5}, {6}={7}",
                "LogPageSizeBytes", m_restartHeader.LogPageSizeBytes,
                "MajorVer",  m_restartHeader.MajorVer,
                "MinorVer",  m_restartHeader.MinorVer,
                "FileSizeBits", m_restartHeader.FileSizeBits);

        }

        IEnumerator<NtfsTransaction> IEnumerable<NtfsTransaction>.GetEnumerator()
        {
            // Each enumeration wraps a new enumerator of the log records, so transactions are
            // regrouped from the records every time.
            var itr = new NtfsTransactionsIterator(m_logRecords.GetEnumerator());
            return itr;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<NtfsTransaction>)this).GetEnumerator();
        }
    }
}
