/*
 * Sets or clears a run of bits in a bitmap cluster during log recovery. The run's first bit and
 * bit count are the first two 32-bit values of the redo or undo data, chosen by the pass. Bits are
 * set for a redo of SetBitsInNonResidentBitMap or an undo of ClearBitsInNonResidentBitMap, and
 * cleared in every other case.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
    class ForceBits : AbstractOperation
    {
        private readonly byte[] m_expected;
        private readonly uint m_firstBit;
        private readonly uint m_bitCount;
        private readonly bool m_setBit;

        public ForceBits(LogRecord rec, RecoveryPass pass) : base(rec, pass)
        {
            if (pass == RecoveryPass.Redo)
            {
                m_expected = rec.GetRedoData();
            }
            else if(pass == RecoveryPass.Undo)
            {
                m_expected = rec.GetUndoData();
            }

            var expected = new PartialArray(m_expected);
            m_firstBit = expected.ToUInt32(0);
            m_bitCount = expected.ToUInt32(4);

            m_setBit = (pass == RecoveryPass.Redo && rec.RedoOp == LogOperationTypes.SetBitsInNonResidentBitMap) ||
                     (pass == RecoveryPass.Undo && rec.RedoOp == LogOperationTypes.ClearBitsInNonResidentBitMap);
        }

        public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            // Rounds the last touched bit up to whole bytes: first bit 10 with 3 bits needs
            // (10+3+7)/8 = 2 bytes.
            if (((ulong)m_firstBit + m_bitCount + 7)/8 > (ulong)clusterData.Length)
            {
                throw new Exception(string.Format("Bitmap update from {0} and {1} long overflows cluster", m_firstBit, m_bitCount));
            }

            for (int i = 0; i < m_bitCount; i++)
            {
                int bit = (int)(m_firstBit + i);
                // Bits are numbered from the least significant bit of each byte, so bit 10 is mask
                // 0x04 in byte 1.
                byte bytemask = (byte)(1 << (bit & 7));
                if (m_setBit)
                {
                    clusterData[bit >> 3] |= bytemask;
                }
                else
                {
                    clusterData[bit >> 3] &= (byte)(255 - bytemask);
                }
            }

            return true;
        }
    }
}
