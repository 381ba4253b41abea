/*
 * Splits a raw 64-bit log sequence number into a sequence number in the high bits and a file
 * offset in the low FileSizeBits bits, counted in 8-byte units. For example, with FileSizeBits 20,
 * raw 0x300010 gives SeqNum 3 and OffsetBytes 0x80.
 */
namespace NtfsSharp.Journal
{
    public class Lsn
    {
        public const ulong INVALID_LSN = 0xffff_ffff_ffff_ffff;
        public ulong RawLsn { get; }

        public ulong SeqNum
        {
            get { return RawLsn >> this.FileSizeBits; }
        }
        
        public byte FileSizeBits { get; }
        public byte SeqNumBits { get; }
        public ulong OffsetBytes { get { return (RawLsn & this.FileSizeMask) << 3; } }
        public ulong FileSizeMask { get { return (1ul << this.FileSizeBits) - 1; } }

        public ulong MaxSeqNum { get { return (1ul << this.SeqNumBits) - 1; } }
        public bool IsValid { get { return RawLsn != INVALID_LSN; } }
        
        public Lsn(ulong lsn, byte fileSizeBits, byte seqNumBits)
        {
            this.RawLsn = lsn;
            this.FileSizeBits = fileSizeBits;
            this.SeqNumBits = seqNumBits;
        }

        public long CompareSeqNum(Lsn b)
        {
            return CompareSeqNum(b.SeqNum);
        }
        /// <summary>
        /// Compares sequence numbers with wraparound, measuring the difference the short way round
        /// the MaxSeqNum range. For example, with 4 sequence bits (max 15), comparing 14 against 1
        /// gives del 15-14+1=2, which is under 7, so the result is -2 and 14 counts as older.
        /// </summary>
        public long CompareSeqNum(ulong seqNum)
        {
            var a = this.SeqNum;
            if (a > seqNum) return this.GetDiff(a, seqNum, this.MaxSeqNum);
            return -this.GetDiff(seqNum, a, this.MaxSeqNum);
        }

        private long GetDiff(ulong big, ulong small, ulong maxSeqNum)
        {
            var del = maxSeqNum - big + small;
            if (del < maxSeqNum / 2) return -(long) del;
            return (long) big - (long) small;
        }
        /// <summary>
        /// Compares raw values only, with no wraparound.
        /// </summary>
        public long CompareTo(Lsn b)
        {
            return RawLsn.CompareTo(b.RawLsn);
        }

        public bool Equals(Lsn obj)
        {
            return RawLsn == obj.RawLsn;
        }

        public override string ToString()
        {
            return RawLsn.ToString("x");
        }
    }
}
