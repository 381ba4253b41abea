using System;
using System.Collections;
using System.Collections.Generic;
using CommonFsSharp.Streams;

namespace NtfsSharp.FileParsers
{
    /// <summary>
    /// Reads the rows of the $J stream in order. A zero where a row's length should be starts a
    /// zero-filled gap (a sparse start or the rest of a cluster), which is skipped to the next cluster.
    /// </summary>
    internal class UsnJournalEnumerator : IEnumerator<UsnJournalEntry>
    {
        private const string JOURNAL_STREAM_NAME = "$J";

        private readonly NtfsFile m_usnJrnlFile;
        private readonly uint m_clusterSizeBytes;
        private FsStream m_stream;

        public UsnJournalEnumerator(NtfsFile usnJrnlFile, uint clusterSizeBytes)
        {
            m_usnJrnlFile = usnJrnlFile;
            m_clusterSizeBytes = clusterSizeBytes;
        }

        public UsnJournalEntry Current { get; private set; }

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            if (m_stream == null)
            {
                m_stream = m_usnJrnlFile.GetDataStream(JOURNAL_STREAM_NAME);
            }

            while (m_stream.Position + 4 <= m_stream.Length)
            {
                long position = m_stream.Position;
                uint recordLength = BitConverter.ToUInt32(m_stream.Read(4), 0);
                if (recordLength == 0)
                {
                    m_stream.Position = (position / m_clusterSizeBytes + 1) * m_clusterSizeBytes;
                    continue;
                }

                m_stream.Position = position;
                Current = new UsnJournalEntry(m_stream.Read(recordLength));
                return true;
            }

            Current = null;
            return false;
        }

        public void Reset()
        {
            m_stream?.Dispose();
            m_stream = null;
        }

        public void Dispose()
        {
            m_stream?.Dispose();
        }
    }
}
