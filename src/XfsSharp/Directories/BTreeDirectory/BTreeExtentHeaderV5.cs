/*
 * Parses the version 5 extent B+tree block header. It reads the base header first, then five
 * big-endian fields placed straight after it, and gives the base class its own expected magic
 * number.
 */
using CommonFsSharp.Util;
using System;

namespace XfsSharp.Directories.BTreeDirectory
{
    internal class BTreeExtentHeaderV5 : BTreeExtentHeader
    {
        protected override uint ExpectedMagicNumber
        {
            get
            {
                return 0x424D4133;
            }
        }

        public ulong BlockNumber { get; }

        public ulong LogSequenceNumber { get; }

        public Guid Uuid { get; }

        public ulong Owner { get; }

        public uint Crc { get; }

        public override uint Size
        {
            get
            {
                // The 48 extra bytes are block number 8, log sequence number 8, UUID 16, owner 8
                // and CRC 4, leaving 4 bytes after the CRC unread.
                return base.Size + 48;
            }
        }

        public BTreeExtentHeaderV5(byte[] buffer) 
            : base(buffer)
        {
            // The extended fields begin where the base header ends, so this must use the base
            // length, not the overridden Size.
            var headerOffset = base.Size;
            BlockNumber = BigEndian.ToUInt64(buffer, headerOffset);
            LogSequenceNumber = BigEndian.ToUInt64(buffer, headerOffset + 8);
            Uuid = BigEndian.ToGuid(buffer, headerOffset + 16);
            Owner = BigEndian.ToUInt64(buffer, headerOffset + 32);
            Crc = BigEndian.ToUInt32(buffer, headerOffset + 40);
        }
    }
}
