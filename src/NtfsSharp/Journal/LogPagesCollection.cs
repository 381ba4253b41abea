/*
 * Gives indexed access to the journal's log pages, read on demand from the journal data attribute
 * at pageNumber times the log page size. The constructor first scans the buffer pages, from index
 * 2 up to the restart header's FirstLogPage. Each buffer page is cached under the page number it
 * points to when the on-disk page there is unreadable or older. The indexer returns a cached page
 * before it reads from disk, and a page that fails to parse is logged and yields null.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    public class LogPagesCollection
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private RestartHeader m_restartHeader;
        private MftRecordAttribute m_journalData;
        private UInt16 m_sectorSizeBytes;
        /// <summary>
        /// Maps a page number to a buffer page that stands in for the on-disk page. Only
        /// LoadBufferPages fills it; pages read by LoadLogPage are not added.
        /// </summary>
        private Dictionary<UInt64, LogPage> m_cachedPages = new Dictionary<UInt64, LogPage>();

        internal LogPagesCollection(RestartHeader restartHeader, MftRecordAttribute journalData,
            UInt16 sectorSizeBytes)
        {
            m_restartHeader = restartHeader;
            m_journalData = journalData;
            m_sectorSizeBytes = sectorSizeBytes;

            // This runs before any indexer call, so substitutes are in place by the first lookup.
            LoadBufferPages();
        }

        public LogPage this[UInt64 pageNumber]
        {
            get { return LoadLogPage(pageNumber); }
        }

        public UInt64 Count
        {
            get { return m_restartHeader.FileSizePages; }
        }

        private LogPage LoadLogPage(UInt64 pageNumber)
        {
            // Valid numbers run from 0 to FileSizePages - 1; with 16 pages, #16 throws.
            if (pageNumber >= m_restartHeader.FileSizePages)
            {
                throw new ArgumentOutOfRangeException(
                    $"Requested log page #{pageNumber}, but the last page is #{m_restartHeader.FileSizePages}");
            }

            LogPage page;

            // A cached buffer page takes priority over the disk copy at the same index.
            if (m_cachedPages.TryGetValue(pageNumber, out page) == false)
            {
                // With 4096-byte pages, page 5 starts at byte 20480.
                var pageOffset = pageNumber * m_restartHeader.LogPageSizeBytes;
                var data = m_journalData.ReadFully(pageOffset, m_restartHeader.LogPageSizeBytes);
                try
                {
                    page = new LogPage(data, m_sectorSizeBytes, m_restartHeader);
                    return page;
                }
                catch (MalformedRecord mr)
                {
                    s_logger.Info("exception {0} (page {1})", mr.Message, pageNumber);
                }

                // A malformed page comes back as null rather than an exception, so indexer callers
                // must check for null.
                return null;
            }

            return page;
        }

        private void LoadBufferPages()
        {
            var pageSize = m_restartHeader.LogPageSizeBytes;

            // Pages 0 and 1 are never scanned, and if FirstLogPage is 2 or less the loop reads
            // nothing.
            const int FIRST_BUFFER_PAGE = 2;
            for (var bufferIdx = FIRST_BUFFER_PAGE; (UInt64) bufferIdx < m_restartHeader.FirstLogPage; bufferIdx++)
            {
                var pageOffset = (UInt64) bufferIdx * pageSize;
                var data = m_journalData.ReadFully(pageOffset, pageSize);
                LogPage logPage;
                try
                {
                    logPage = new LogPage(data, m_sectorSizeBytes, m_restartHeader);
                }
                catch (MalformedRecord mr)
                {
                    s_logger.Info("buffer page " + bufferIdx + " is invalid: " + mr.Message);
                    continue;
                }

                UInt64 offset;
                Lsn realLsn;
                // If LastLsn has bits under LogPageMask, the target page is its byte offset
                // rounded down to a page boundary: 0x5234 with 0x1000-byte pages gives 0x5000.
                // Otherwise the raw LastLsn is taken as the byte offset, and LastEndLsn becomes
                // the LSN compared and stored on the page.
                if ((logPage.LastLsn.RawLsn & m_restartHeader.LogPageMask) != 0)
                {
                    offset = logPage.LastLsn.OffsetBytes / pageSize * pageSize;
                    realLsn = logPage.LastLsn;
                }
                else
                {
                    offset = logPage.LastLsn.RawLsn;
                    realLsn = logPage.LastEndLsn;
                    logPage.SetLastLsn(realLsn);
                }

                // Only the raw-LSN branch can give an unaligned offset, since the other branch
                // rounds down.
                if (offset % pageSize != 0)
                    throw new Exception("page offset not alligned to page - " + offset);

                // Reads the page the buffer page points to. A parse failure leaves separatedPage
                // null, and null counts as stale.
                data = m_journalData.ReadFully(offset, pageSize);
                LogPage separatedPage = null;
                try
                {
                    separatedPage = new LogPage(data, m_sectorSizeBytes, m_restartHeader);
                }
                catch (MalformedRecord)
                {
                }

                // The buffer page replaces the target only when the target is unreadable or its
                // LastLsn is older than realLsn.
                if (separatedPage == null || separatedPage.LastLsn.CompareTo(realLsn) < 0)
                {
                    var postSeparatedPageNumber = offset / pageSize;

                    bool shouldAddToCache = true;
                    // If an earlier buffer page already claimed this page number, the one with the
                    // newer LSN wins. On equal LSNs the earlier one stays.
                    if (m_cachedPages.TryGetValue(postSeparatedPageNumber, out separatedPage))
                    {
                        if (separatedPage.LastLsn.CompareTo(realLsn) < 0)
                            m_cachedPages.Remove(postSeparatedPageNumber);
                        else
                            shouldAddToCache = false;
                    }

                    if (shouldAddToCache)
                        m_cachedPages.Add(postSeparatedPageNumber, logPage);
                }
            }
        }
    }
}
