/*
 * Common record shape: first inode number plus a per-inode free bitmap.
 */
using System.Collections;

namespace XfsSharp.Inode.Btree
{
    public abstract class BTreeInodeRecordStruct
    {
        public uint StartInode;
        public BitArray Free;
    }
}
