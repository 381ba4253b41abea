using System;
using System.Collections;
using CommonFsSharp.Util;

namespace XfsSharp.Inode.Btree
{
    internal class BTreeInodeSparseRecord : BTreeInodeRecordStruct
    {
        private readonly BitArray m_holeMask;
        private readonly byte m_allocatedCount;
        private readonly byte m_freeCount;
        public BTreeInodeSparseRecord(byte[] block, int offset)
        {
            base.StartInode = BigEndian.ToUInt32(block, offset);
            byte[] array = new byte[2];
            // Two bytes give a 16-bit hole mask.
            Array.Copy(block, offset + 4, array, 0, 2);
            this.m_holeMask = new BitArray(array);
            // In this layout one-byte counts take the place of the full four-byte free count.
            this.m_allocatedCount = block[offset + 6];
            this.m_freeCount = block[offset + 7];
            byte[] bytes = new byte[8];
            // The last 8 bytes are a big-endian mask, reversed so that BitArray's bit i (least
            // significant bit of each byte first) is the mask's bit i, inode StartInode + i.
            Array.Copy(block, offset + 8, bytes, 0, 8);
            Array.Reverse(bytes);
            base.Free = new BitArray(bytes);
        }
    }
}
