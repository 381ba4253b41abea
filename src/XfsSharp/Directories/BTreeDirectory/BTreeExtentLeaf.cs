/*
 * Reads the extent records of one extent-map B+tree leaf block, as many as its header counts,
 * starting right after the header.
 */
using System.Collections.Generic;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Directories.BTreeDirectory
{
    /// <summary>
    /// A leaf block of the extent-map B+tree: after the header, the extent records (16 bytes each).
    /// </summary>
    internal class BTreeExtentLeaf : IBTreeExtentNode
    {
        private readonly byte[] m_buffer;
        private readonly BTreeExtentHeader m_header;

        public BTreeExtentLeaf(Xfs partition, byte[] buffer)
            : this(partition, buffer, new BTreeExtentHeader(buffer))
        {
        }

        /// <summary>
        /// A derived class may pass its own header, whose Size moves where records start.
        /// </summary>
        protected BTreeExtentLeaf(Xfs partition, byte[] buffer, BTreeExtentHeader header)
        {
            m_buffer = buffer;
            m_header = header;
        }

        public List<Extent> GetAllExtents()
        {
            var extents = new List<Extent>();
            for (var i = 0; i < m_header.NumberOfRecords; i++)
            {
                // With the 24-byte header, record i = 2 starts at 24 + 2·16 = 56.
                extents.Add(new Extent(m_buffer, (int)m_header.Size + i * Extent.RecordSize));
            }

            return extents;
        }
    }
}
