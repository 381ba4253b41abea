using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Util;
using XfsSharp.Metadata.Records;

namespace XfsSharp.Directories.BlockDirectory
{
    /// <summary>
    /// One directory block: a block-form directory (entries, then the leaf array and an 8-byte tail whose
    /// first word counts the leaf entries) or a data block of a larger directory (entries to its end).
    /// Entries start after a 16-byte header, 64 bytes on version 5.
    /// </summary>
    public class BlockDirectory
    {
        private const uint BlockMagicV4 = 0x58443242; // "XD2B"
        private const uint BlockMagicV5 = 0x58444233; // "XDB3"
        private const uint DataMagicV4 = 0x58443244; // "XD2D"
        private const uint DataMagicV5 = 0x58444433; // "XDD3"
        private const ushort FreeTag = 0xFFFF;

        public List<BlockDirectoryEntry> Entries { get; } = new List<BlockDirectoryEntry>();

        public BlockDirectory(SuperBlock superBlock, byte[] block)
        {
            var magic = BigEndian.ToUInt32(block, 0);
            var end = block.Length;
            if (magic == BlockMagicV4 || magic == BlockMagicV5)
            {
                end -= 8 + (int)BigEndian.ToUInt32(block, block.Length - 8) * 8;
            }
            else if (magic != DataMagicV4 && magic != DataMagicV5)
            {
                throw new BadPartitionMetadata("not a directory data block: magic " + magic.ToString("X8"));
            }

            var offset = superBlock.SbVersion >= 5 ? 64 : 16;
            while (offset < end)
            {
                // An unused region: free tag, then its length.
                if (BigEndian.ToUInt16(block, offset) == FreeTag)
                {
                    offset += BigEndian.ToUInt16(block, offset + 2);
                    continue;
                }

                var entry = new BlockDirectoryEntry(block, offset, superBlock.HasFileType);
                Entries.Add(entry);
                offset += entry.Length;
            }
        }
    }
}
