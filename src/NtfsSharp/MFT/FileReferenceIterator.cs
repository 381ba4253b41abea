/*
 * Yields the number of each MFT record whose bit is set in the given bitmap attribute, stopping at
 * the record count or at the bitmap's end, whichever comes first. The whole bitmap is read on the
 * first MoveNext and kept; each later MoveNext moves a cursor past the clear bits.
 */
using System.Collections;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.MFT
{
    /// <summary>
    /// Yields the numbers of the records marked in use in the MFT's bitmap, below the record count.
    /// </summary>
    internal class FileReferenceIterator : IEnumerator<ulong>
    {
        private readonly MftRecordAttribute m_bitmap;
        private readonly ulong m_numberOfRecords;
        private byte[] m_bits;
        private ulong m_next;

        public FileReferenceIterator(MftRecordAttribute bitmap, ulong numberOfRecords)
        {
            m_bitmap = bitmap;
            m_numberOfRecords = numberOfRecords;
        }

        public ulong Current { get; private set; }

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            if (m_bits == null)
            {
                // The bitmap is read once and kept, so Reset rewinds the cursor without reading it
                // again.
                m_bits = m_bitmap.ReadFully(0, (uint)m_bitmap.GetContentLength());
            }

            while (m_next < m_numberOfRecords && m_next / 8 < (ulong)m_bits.Length)
            {
                ulong recordNumber = m_next++;
                // Bits are taken lowest first within each byte, so record 10 is bit 2 (mask 4) of
                // byte 1.
                if ((m_bits[recordNumber / 8] & (1 << (int)(recordNumber % 8))) != 0)
                {
                    Current = recordNumber;
                    return true;
                }
            }

            return false;
        }

        public void Reset()
        {
            m_next = 0;
        }

        public void Dispose()
        {
        }
    }
}
