using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Util;
using XfsSharp.Directories.BlockDirectory;
using XfsSharp.Directories.BTreeDirectory;
using XfsSharp.Inode;
using XfsSharp.Metadata.Records;

namespace XfsSharp
{
    /// <summary>
    /// An XFS volume: holds the volume and its superblock, reads blocks and inodes by number.
    /// </summary>
    public class Xfs
    {
        public IVolume Volume { get; }

        public SuperBlock SuperBlock { get; }

        public Xfs(IVolume volume)
        {
            Volume     = volume;
            SuperBlock = new SuperBlock(volume.ReadFully(0, 512));
        }

        /// <summary>
        /// Reads <paramref name="count"/> blocks from a file system block number (AG number in the high
        /// bits, block in the AG in the low agblklog bits).
        /// </summary>
        public byte[] ReadBlocks(ulong fsBlock, uint count)
        {
            return Volume.ReadFully(ToAbsoluteBlock(fsBlock) * SuperBlock.BlockSize, count * SuperBlock.BlockSize);
        }

        /// <summary>
        /// Loads an inode by number: AG number, block in the AG and index in the block, from high bits to low.
        /// </summary>
        public XfsInode GetInode(ulong inodeNumber)
        {
            var block = ToAbsoluteBlock(inodeNumber >> SuperBlock.InodesPerBlockLog);
            var index = inodeNumber & ((1UL << SuperBlock.InodesPerBlockLog) - 1);
            var offset = block * SuperBlock.BlockSize + index * SuperBlock.InodeSize;
            return new XfsInode(this, Volume.ReadFully(offset, SuperBlock.InodeSize));
        }

        /// <summary>
        /// Lists a directory with the reader its inode's format asks for (block form or B+tree form).
        /// </summary>
        public IEnumerable<IDirEntry> ReadDirectory(ulong inodeNumber)
        {
            var inode = GetInode(inodeNumber);
            switch (inode.Format)
            {
                case InodeFormat.Extents:
                    return new BlockDirectoryEntryReader(inode).ReadEntries();
                case InodeFormat.Btree:
                    return new BTreeDirectoryEntryReader(inode).ReadEntries();
                default:
                    throw new NotSupportedException("directory inode format " + inode.Format + " is not read");
            }
        }

        private ulong ToAbsoluteBlock(ulong fsBlock)
        {
            var agNumber = fsBlock >> SuperBlock.AgBlockLog;
            var agBlock = fsBlock & ((1UL << SuperBlock.AgBlockLog) - 1);
            return agNumber * SuperBlock.AgBlocks + agBlock;
        }
    }
}
