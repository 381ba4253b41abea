/*
 * Parses an RSTR restart page of the log file and derives the log geometry that the other journal
 * code relies on. This covers the page size and masks, the file size in pages, and the split of
 * each LSN into sequence-number bits and file-offset bits. Every Lsn made through GenLsn, here and
 * in LogRecord, carries these widths, and the constructor sets them before reading any LSN field.
 * FirstLogPage gives the page number where log records begin.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
    public class RestartHeader : MftRecord
    {
        public uint LogPageSizeBytes;     // in bytes
        public uint LogPageMask;     // log_page_size_bytes - 1
        private uint LogPageInverseMask;     // ~log_page_mask
        public ushort MinorVer;
        public ushort MajorVer;
        private ushort LogRecordHeaderLength;
        public ushort LogRecordDataOffset;
        public Lsn   CurrentLsn;
        public Lsn   ClientRestartSln;
        public Lsn   ClientOldestSln;
        public uint  SeqNumberBits;
        public ulong FileSizePages;       // in log pages
        public int   FileSizeBits;
        public ulong MaxSeqNum;
        private uint m_firstLogPage;

        internal RestartHeader(byte[] data, ushort sectorSizeBytes)
            : base(data, "RSTR", sectorSizeBytes)
        {
            // Check against system page size.
            var systemPageSize = BitConverter.ToUInt32(data, 0x10);
            LogPageSizeBytes   = BitConverter.ToUInt32(data, 0x14);
            // Only pages whose log page size equals the system page size recorded at 0x10 are
            // accepted.
            if (LogPageSizeBytes != systemPageSize)
            {
                throw new Exception(string.Format( "unsupported configuration: LogPage={0} != SystemPage={1}", LogPageSizeBytes, systemPageSize));
            }

            // Do we have enough buffer?
            if (data.Length < LogPageSizeBytes)
            {
                throw new Exception(string.Format("data length too short {0} < {1}", data.Length, LogPageSizeBytes));
            }

            LogPageMask        = LogPageSizeBytes - 1;
            LogPageInverseMask = ~LogPageMask;

            // Restart areas start immediately after the fixup array.
            var offset = BitConverter.ToUInt16(data, 0x18);

            MinorVer = BitConverter.ToUInt16(data, 0x1a);
            MajorVer = BitConverter.ToUInt16(data, 0x1c);

            // Check restart area fields.
            // logClientsCnt needs to be 1
            var logClientsCnt = BitConverter.ToUInt16(data, offset + 8);
            if (logClientsCnt != 1) throw new Exception(string.Format("logClientsCnt {0} != 1", logClientsCnt));

            SeqNumberBits = BitConverter.ToUInt32(data, offset + 0x10);


            // Fields from here on are read relative to the restart area at offset, and the area's
            // declared length must fit within the page.
            var restartHeaderLength = BitConverter.ToUInt16(data, offset + 20);
            if (restartHeaderLength + offset > data.Length)
                throw new Exception(string.Format("restart data too small {0}+{1}>{2}", restartHeaderLength, offset, data.Length));

         // The client array offset is relative to the restart area and becomes absolute at the
         // later addition.
         var clientOffset = BitConverter.ToUInt16(data, offset + 22);
            var fileSizeBytes = BitConverter.ToUInt64(data, offset + 24);

            if (fileSizeBytes % LogPageSizeBytes != 0)
                throw new Exception(string.Format("File size is not alligned to page size. fileSizeBytes={0} LogPageSizeBytes={1}", fileSizeBytes, LogPageSizeBytes));
            FileSizePages = fileSizeBytes / LogPageSizeBytes;

            FileSizeBits = 0;
            // Counts the bit length of the file size, then removes 3 for 8-byte units. For
            // example, 0x400000 bytes (bit 22 set) gives a bit length of 23, so FileSizeBits is 20
            // and SeqNumberBits must be 44.
            while ((fileSizeBytes >> FileSizeBits) != 0)
            {
                FileSizeBits++;
            }
            FileSizeBits -= 3;  // each file address is an offset in 8-byte qwords (actually doesn't seem to be true for every file)
            
            if (FileSizeBits + SeqNumberBits != 64)
                throw new Exception(string.Format("FileSizeBits {0} + SeqNumberBits {1} != 64", FileSizeBits, SeqNumberBits));
            MaxSeqNum = (1ul << (int)SeqNumberBits) - 1;

            this.LogRecordHeaderLength = BitConverter.ToUInt16(data, offset + 0x24);
            this.LogRecordDataOffset   = BitConverter.ToUInt16(data, offset + 0x26);

            clientOffset += offset;

            // The client record holds the oldest LSN at +0 and the restart LSN at +8; the current
            // LSN is the first field of the restart area.
            ClientRestartSln = GenLsn(BitConverter.ToUInt64(data, clientOffset + 0x08));
            ClientOldestSln  = GenLsn(BitConverter.ToUInt64(data, clientOffset + 0x00));
            CurrentLsn     = GenLsn(BitConverter.ToUInt64(data, offset + 0x00));

            m_firstLogPage = 2;

            // Log records start at page 4 for major versions below 2 and at page 34 otherwise.
            if (MajorVer < 2)
            {
                m_firstLogPage += 2;
            }
            else
            {
                m_firstLogPage += 32; // default
            }
        }

        internal Lsn GenLsn(ulong lsn)
        {
            return new Lsn(lsn, (byte)FileSizeBits, (byte)SeqNumberBits);
        }

        public uint FirstLogPage
        {
            get { return m_firstLogPage; }
        }
    }
}
