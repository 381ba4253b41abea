/*
 * Reads the entries of a block-format directory. When the inode has exactly one extent, that block
 * is copied through an extent stream into a byte array, parsed with the superblock, and its
 * entries collected into a list; other extent counts go to the base class's extent-list overload.
 */
using CommonFsSharp.Interfaces;
using CommonFsSharp.Streams;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XfsSharp.Inode;
using XfsSharp.Streams;

namespace XfsSharp.Directories.BlockDirectory
{
    class BlockDirectoryEntryReader: DirEntryReader
    {
        public BlockDirectoryEntryReader(XfsInode inode)
            : base(inode)
        {
            // Checked in debug builds only; release builds skip the format check.
            Debug.Assert(m_inode.Format == InodeFormat.Extents);
        }

        public override IEnumerable<IDirEntry> ReadEntries()
        {
            var extents = m_inode.GetExtents();

            if (extents.Count != 1)
            {
                //Multiple extents can be used if a block directory is changed to leaf directory

                return ReadEntries(extents);
            }

            //Create an extent block
            var creator = new ExtentBlockStreamCreator(m_inode);

            using (var stream = creator.GetStream())
            {
                var blockData = stream.ToArray();

                var blockDir = new BlockDirectory(m_inode.Partition.SuperBlock, blockData);
                var list = new List<IDirEntry>();

                AddDirEntry(blockDir.Entries, list);

                return list;
            }
        }
    }
}
