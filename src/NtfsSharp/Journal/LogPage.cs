/*
 * Parses one raw journal log page: the base record is built with the "RCRD" signature and sector
 * size. The restart header turns the last LSN (offset 8) and last end LSN (offset 32) into Lsn
 * values, and the next-record offset is read from offset 24.
 */
using System;

namespace NtfsSharp.Journal
{
    public class LogPage : MftRecord
    {
        private const int LAST_LSN_OFFSET = 8;
        private const int LAST_END_LSN_OFFSET = 32;
        private const int NEXT_RECORD_OFFSET_OFFSET = 24;
        public Lsn LastLsn;
        public Byte[] Data;

        public readonly Lsn LastEndLsn;

        public readonly UInt16 NextRecordOffset;

        internal LogPage(byte[] data, UInt16 sectorSizeBytes, RestartHeader restartHeader) :
            base(data, "RCRD", sectorSizeBytes)
        {
            LastLsn = restartHeader.GenLsn(BitConverter.ToUInt64(data, LAST_LSN_OFFSET));
            LastEndLsn = restartHeader.GenLsn(BitConverter.ToUInt64(data, LAST_END_LSN_OFFSET));
            NextRecordOffset =
                BitConverter.ToUInt16(data, NEXT_RECORD_OFFSET_OFFSET);
            Data = data;
        }

        /// <summary>
        /// LogPagesCollection calls this for a buffer page whose LastLsn has no bits under
        /// LogPageMask, putting LastEndLsn in its place.
        /// </summary>
        internal void SetLastLsn(Lsn lastLsn)
        {
            LastLsn = lastLsn;
        }
    }
}
