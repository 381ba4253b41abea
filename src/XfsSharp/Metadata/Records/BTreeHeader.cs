using CommonFsSharp;
using CommonFsSharp.Util;

namespace XfsSharp.Metadata.Records
{
    /// <summary>
    /// Header of an inode B+tree block (short form: magic, level, record count, sibling AG blocks);
    /// version 5 blocks carry another 40 bytes (block number, LSN, UUID, owner, CRC) and their own magic.
    /// </summary>
    public class BTreeHeader
    {
        private const uint InodeMagicV4 = 0x49414254; // "IABT"
        private const uint FreeInodeMagicV4 = 0x46494254; // "FIBT"
        private const uint InodeMagicV5 = 0x49414233; // "IAB3"
        private const uint FreeInodeMagicV5 = 0x46494233; // "FIB3"

        protected readonly uint m_magic;
        protected readonly ushort m_level;
        protected readonly ushort m_numberOfRecords;

        public BTreeHeader(byte[] block, uint sbVersion)
        {
            m_magic = BigEndian.ToUInt32(block, 0);
            var expected = sbVersion >= 5 ? m_magic == InodeMagicV5 || m_magic == FreeInodeMagicV5 : m_magic == InodeMagicV4 || m_magic == FreeInodeMagicV4;
            if (!expected)
            {
                throw new BadPartitionMetadata("not an inode B+tree block of version " + sbVersion + ": magic " + m_magic.ToString("X8"));
            }

            m_level = BigEndian.ToUInt16(block, 4);
            m_numberOfRecords = BigEndian.ToUInt16(block, 6);
        }
    }
}
