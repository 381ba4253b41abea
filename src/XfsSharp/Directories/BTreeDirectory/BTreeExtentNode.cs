/*
 * Walks one interior extent-map B+tree block: for each used child pointer it reads that block,
 * builds a leaf or interior node for it and gathers its extents, so the recursion ends at leaves.
 */
using System.Collections.Generic;
using CommonFsSharp.Util;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Directories.BTreeDirectory
{
    /// <summary>
    /// An interior block of the extent-map B+tree: after the header, the keys (8 bytes each), then the
    /// child block numbers (8 bytes each), both arrays sized for a full block.
    /// </summary>
    internal class BTreeExtentNode : IBTreeExtentNode
    {
        private readonly byte[] m_buffer;

        protected Xfs Partition { get; }

        protected BTreeExtentHeader Header { get; }

        public BTreeExtentNode(Xfs partition, byte[] buffer)
            : this(partition, buffer, new BTreeExtentHeader(buffer))
        {
        }

        protected BTreeExtentNode(Xfs partition, byte[] buffer, BTreeExtentHeader header)
        {
            Partition = partition;
            m_buffer = buffer;
            Header = header;
        }

        /// <summary>
        /// Virtual for derived node kinds; level 1 means the children are leaves.
        /// </summary>
        protected virtual IBTreeExtentNode CreateChildNode(byte[] block)
        {
            if (Header.Level == 1)
            {
                return new BTreeExtentLeaf(Partition, block);
            }

            return new BTreeExtentNode(Partition, block);
        }

        public List<Extent> GetAllExtents()
        {
            // Both arrays are sized for a full block, so pointers start after maxRecords keys, not
            // after the used ones: a 4096-byte block gives (4096-24)/16 = 254 slots, pointers at
            // 24+254·8 = 2056.
            var maxRecords = ((uint)m_buffer.Length - Header.Size) / 16;
            var pointers = Header.Size + maxRecords * 8;
            var extents = new List<Extent>();
            for (uint i = 0; i < Header.NumberOfRecords; i++)
            {
                var child = Partition.ReadBlocks(BigEndian.ToUInt64(m_buffer, pointers + i * 8), 1);
                extents.AddRange(CreateChildNode(child).GetAllExtents());
            }

            return extents;
        }
    }
}
