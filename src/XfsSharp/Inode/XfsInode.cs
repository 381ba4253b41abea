using System;
using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Util;
using XfsSharp.Inode.Extents;

namespace XfsSharp.Inode
{
    /// <summary>
    /// An on-disk inode (big-endian): core fields, then the data fork at byte 100 (version 1 and 2
    /// inodes) or 176 (version 3).
    /// </summary>
    public class XfsInode
    {
        private const ushort InodeMagic = 0x494E; // "IN"

        public Xfs Partition { get; }
        public ushort Mode { get; }
        public InodeFormat Format { get; }
        public ulong Size { get; }
        public uint NumberOfExtents { get; }

        /// <summary>
        /// The data fork: the whole literal area, or the part before the attribute fork when the inode has one.
        /// </summary>
        public byte[] DataFork { get; }

        public XfsInode(Xfs partition, byte[] data)
        {
            if (BigEndian.ToUInt16(data, 0) != InodeMagic)
            {
                throw new BadPartitionMetadata("xfs inode magic number wrong");
            }

            Partition       = partition;
            Mode            = BigEndian.ToUInt16(data, 2);
            Format          = (InodeFormat)data[5];
            Size            = BigEndian.ToUInt64(data, 56);
            NumberOfExtents = BigEndian.ToUInt32(data, 76);

            var forkStart = data[4] >= 3 ? 176 : 100;
            var forkOffset = data[82];
            DataFork = new byte[forkOffset == 0 ? data.Length - forkStart : forkOffset * 8];
            Array.Copy(data, forkStart, DataFork, 0, DataFork.Length);
        }

        public bool IsDirectory => (Mode & 0xF000) == 0x4000;
        public bool IsFile => (Mode & 0xF000) == 0x8000;
        public bool IsLink => (Mode & 0xF000) == 0xA000;

        /// <summary>
        /// The extent list held in the data fork of an inode in extents format.
        /// </summary>
        public List<Extent> GetExtents()
        {
            var extents = new List<Extent>();
            for (var i = 0; i < NumberOfExtents; i++)
            {
                extents.Add(new Extent(DataFork, i * Extent.RecordSize));
            }

            return extents;
        }
    }
}
