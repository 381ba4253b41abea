using System.Collections.Generic;
using CommonFsSharp.Util;
using XfsSharp.Directories.BTreeDirectory;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Inode.Btree
{
    /// <summary>
    /// The root of an inode's extent-map B+tree, in the inode's data fork: level 2 bytes, record count 2,
    /// then the keys and the child block numbers (8 bytes each), both arrays sized for the whole fork.
    /// </summary>
    internal class BTreeExtentRoot
    {
        private readonly XfsInode m_inode;

        public BTreeExtentRoot(XfsInode inode)
        {
            m_inode = inode;
        }

        public List<Extent> GetAllExtents()
        {
            var fork = m_inode.DataFork;
            var partition = m_inode.Partition;
            var isV5 = partition.SuperBlock.SbVersion >= 5;
            var level = BigEndian.ToUInt16(fork, 0);
            var count = BigEndian.ToUInt16(fork, 2);
            var pointers = 4 + (uint)(fork.Length - 4) / 16 * 8;
            var extents = new List<Extent>();
            for (uint i = 0; i < count; i++)
            {
                var block = partition.ReadBlocks(BigEndian.ToUInt64(fork, pointers + i * 8), 1);
                IBTreeExtentNode child;
                if (level == 1)
                {
                    child = isV5 ? new BTreeExtentLeafV5(partition, block) : new BTreeExtentLeaf(partition, block);
                }
                else
                {
                    child = isV5 ? new BTreeExtentNodeV5(partition, block) : new BTreeExtentNode(partition, block);
                }

                extents.AddRange(child.GetAllExtents());
            }

            return extents;
        }
    }
}
