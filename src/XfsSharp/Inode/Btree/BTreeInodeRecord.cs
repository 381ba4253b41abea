/*
 * Parses one 16-byte non-sparse inode B+tree leaf record: a big-endian start inode, a four-byte
 * free count and an eight-byte free mask, which is read into a BitArray.
 */
using System;
using System.Collections;
using CommonFsSharp.Util;

namespace XfsSharp.Inode.Btree
{
    internal class BTreeInodeRecord : BTreeInodeRecordStruct
    {
        private readonly uint m_freeCount;
        public BTreeInodeRecord(byte[] block, int offset)
        {
            base.StartInode = BigEndian.ToUInt32(block, offset);
            // Unlike the sparse layout, bytes 4 to 7 form a single big-endian free count.
            this.m_freeCount = BigEndian.ToUInt32(block, offset + 4);
            byte[] bytes = new byte[8];
            Array.Copy(block, offset + 8, bytes, 0, 8);
            // Reversing puts the big-endian mask's least significant byte first, so BitArray bit i
            // matches mask bit i.
            Array.Reverse(bytes);
            base.Free = new BitArray(bytes);
        }
    }
}
