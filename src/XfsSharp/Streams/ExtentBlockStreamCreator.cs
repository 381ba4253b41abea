using System;
using System.IO;
using XfsSharp.Inode;

namespace XfsSharp.Streams
{
    /// <summary>
    /// Reads the data of an inode in extents format, as far as the inode's size; holes and unwritten
    /// extents read as zeros.
    /// </summary>
    public class ExtentBlockStreamCreator
    {
        private readonly XfsInode m_inode;

        public ExtentBlockStreamCreator(XfsInode inode)
        {
            m_inode = inode;
        }

        public Stream GetStream()
        {
            var blockSize = m_inode.Partition.SuperBlock.BlockSize;
            var data = new byte[m_inode.Size];
            foreach (var extent in m_inode.GetExtents())
            {
                var start = extent.StartOffset * blockSize;
                if (extent.IsUnwritten || start >= m_inode.Size)
                {
                    continue;
                }

                var blocks = m_inode.Partition.ReadBlocks(extent.StartBlock, extent.BlockCount);
                Array.Copy(blocks, 0, data, (long)start, (long)Math.Min((ulong)blocks.Length, m_inode.Size - start));
            }

            return new MemoryStream(data, false);
        }
    }
}
