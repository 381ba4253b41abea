using CommonFsSharp;
using CommonFsSharp.Util;

namespace XfsSharp.Directories.BTreeDirectory
{
    /// <summary>
    /// Header of an extent-map B+tree block (long form, big-endian): magic 4 bytes, level 2, record
    /// count 2, left and right sibling blocks 8 each (not read).
    /// </summary>
    internal class BTreeExtentHeader
    {
        protected virtual uint ExpectedMagicNumber
        {
            get
            {
                return 0x424D4150; // "BMAP"
            }
        }

        public uint MagicNumber { get; }

        public ushort Level { get; }

        public ushort NumberOfRecords { get; }

        public virtual uint Size
        {
            get
            {
                return 24;
            }
        }

        public BTreeExtentHeader(byte[] buffer)
        {
            MagicNumber = BigEndian.ToUInt32(buffer, 0);
            if (MagicNumber != ExpectedMagicNumber)
            {
                throw new BadPartitionMetadata("extent B+tree magic number wrong : " + MagicNumber.ToString("X8") + " expected " + ExpectedMagicNumber.ToString("X8"));
            }

            Level = BigEndian.ToUInt16(buffer, 4);
            NumberOfRecords = BigEndian.ToUInt16(buffer, 6);
        }
    }
}
