using System.Collections.Generic;
using System.Linq;
using CommonFsSharp.Interfaces;
using XfsSharp.Directories.BlockDirectory;
using XfsSharp.Inode;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Directories
{
    /// <summary>
    /// Lists the entries of a directory inode; the subclasses find its blocks as the inode's format says.
    /// </summary>
    internal abstract class DirEntryReader
    {
        /// <summary>
        /// Directory blocks at and past this byte offset (32 GiB) hold the leaf and free indexes, not entries.
        /// </summary>
        private const ulong LeafOffsetBytes = 1UL << 35;

        protected readonly XfsInode m_inode;

        protected DirEntryReader(XfsInode inode)
        {
            m_inode = inode;
        }

        public abstract IEnumerable<IDirEntry> ReadEntries();

        /// <summary>
        /// Reads the entries of every directory data block that the extents map.
        /// </summary>
        protected IEnumerable<IDirEntry> ReadEntries(List<Extent> extents)
        {
            var partition = m_inode.Partition;
            var superBlock = partition.SuperBlock;
            var blocksPerDirBlock = superBlock.DirBlockSize / superBlock.BlockSize;
            var list = new List<IDirEntry>();
            foreach (var extent in extents.Where(e => e.StartOffset < LeafOffsetBytes >> superBlock.BlockLog))
            {
                for (ulong i = 0; i < extent.BlockCount; i += blocksPerDirBlock)
                {
                    var block = partition.ReadBlocks(extent.StartBlock + i, blocksPerDirBlock);
                    AddDirEntry(new BlockDirectory.BlockDirectory(superBlock, block).Entries, list);
                }
            }

            return list;
        }

        /// <summary>
        /// Adds the entries of one directory block to the list, leaving out "." and "..".
        /// </summary>
        protected void AddDirEntry(IEnumerable<BlockDirectoryEntry> entries, List<IDirEntry> list)
        {
            list.AddRange(entries.Where(e => e.Name != "." && e.Name != "..").Select(e => new XfsDirEntry(m_inode.Partition, e)));
        }
    }
}
