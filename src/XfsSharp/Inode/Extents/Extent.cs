using CommonFsSharp.Util;

namespace XfsSharp.Inode.Extents
{
    /// <summary>
    /// One 16-byte extent record (big-endian, 128 bits from the top): unwritten flag 1 bit, file
    /// block offset 54, file system block 52, block count 21.
    /// </summary>
    public class Extent
    {
        public const int RecordSize = 16;

        public bool IsUnwritten { get; }
        public ulong StartOffset { get; }
        public ulong StartBlock { get; }
        public uint BlockCount { get; }

        public Extent(byte[] data, int offset)
        {
            var high = BigEndian.ToUInt64(data, (uint)offset);
            var low  = BigEndian.ToUInt64(data, (uint)offset + 8);
            IsUnwritten = (high >> 63) != 0;
            StartOffset = (high >> 9) & ((1UL << 54) - 1);
            StartBlock  = ((high & 0x1FF) << 43) | (low >> 21);
            BlockCount  = (uint)(low & 0x1FFFFF);
        }
    }
}
