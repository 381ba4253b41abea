using CommonFsSharp;
using CommonFsSharp.Util;

namespace XfsSharp.Metadata.Records
{
    /// <summary>
    /// The superblock at the start of the volume (big-endian): the geometry the readers need.
    /// </summary>
    public class SuperBlock
    {
        private const uint XfsMagic = 0x58465342; // "XFSB"
        private const uint IncompatFileType = 0x1;
        private const uint IncompatSparseInodes = 0x2;
        private const uint Version2FileType = 0x200;

        public uint BlockSize { get; }
        public ulong RootInode { get; }
        public uint AgBlocks { get; }
        public uint AgCount { get; }
        public ushort InodeSize { get; }
        public byte BlockLog { get; }
        public byte InodesPerBlockLog { get; }
        public byte AgBlockLog { get; }
        public byte DirBlockLog { get; }

        /// <summary>
        /// The low four bits of the version number: 4, or 5 for volumes with metadata checksums.
        /// </summary>
        public uint SbVersion { get; }

        /// <summary>
        /// Inode chunks may be sparse (version 5 only), so inode B+tree records carry a hole mask.
        /// </summary>
        public bool IsSparse { get; }

        /// <summary>
        /// Directory entries carry a file type byte after the name.
        /// </summary>
        public bool HasFileType { get; }

        public uint DirBlockSize => BlockSize << DirBlockLog;

        public SuperBlock(byte[] block)
        {
            var magic = BigEndian.ToUInt32(block, 0);
            if (magic != XfsMagic)
            {
                throw new BadPartitionMetadata("xfs magic number wrong : " + magic.ToString("X8"));
            }

            BlockSize         = BigEndian.ToUInt32(block, 4);
            RootInode         = BigEndian.ToUInt64(block, 56);
            AgBlocks          = BigEndian.ToUInt32(block, 84);
            AgCount           = BigEndian.ToUInt32(block, 88);
            SbVersion         = BigEndian.ToUInt16(block, 100) & 0xFU;
            InodeSize         = BigEndian.ToUInt16(block, 104);
            BlockLog          = block[120];
            InodesPerBlockLog = block[123];
            AgBlockLog        = block[124];
            DirBlockLog       = block[192];

            var features2 = BigEndian.ToUInt32(block, 200);
            var incompat  = SbVersion >= 5 ? BigEndian.ToUInt32(block, 216) : 0;
            IsSparse    = (incompat & IncompatSparseInodes) != 0;
            HasFileType = SbVersion >= 5 ? (incompat & IncompatFileType) != 0 : (features2 & Version2FileType) != 0;
        }
    }
}
