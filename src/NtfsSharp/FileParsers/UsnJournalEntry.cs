/*
 * Parses one NTFS change-journal record in the version 2 layout from a byte buffer that starts at
 * the record, reading every field once in the constructor into read-only properties.
 */
using System;
using System.Text;

namespace NtfsSharp.FileParsers
{
    /// <summary>
    /// One change-journal row (USN_RECORD_V2).
    /// </summary>
    public class UsnJournalEntry
    {
        public const int FILE_NAME_LENGTH_OFFSET = 56;
        public const int FILE_NAME_OFFSET_OFFSET = 58;

        public UsnJournalEntry(byte[] data)
        {
            // BitConverter reads in machine byte order, which matches the little-endian on-disk
            // layout only on little-endian machines; a buffer shorter than the fields read makes
            // it throw.
            RecordLength = BitConverter.ToUInt32(data, 0);
            MajorVersion = BitConverter.ToUInt16(data, 4);
            MinorVersion = BitConverter.ToUInt16(data, 6);
            FileReference = new FileReference(BitConverter.ToUInt64(data, 8));
            ParentFileReference = new FileReference(BitConverter.ToUInt64(data, 16));
            Usn = BitConverter.ToInt64(data, 24);
            // The raw value is a FILETIME, counted in 100-nanosecond ticks since 1601 UTC.
            TimestampUtc = DateTime.FromFileTimeUtc(BitConverter.ToInt64(data, 32));
            Reasons = (ReasonsEnum)BitConverter.ToUInt32(data, 40);
            SourceInfo = BitConverter.ToUInt32(data, 44);
            SecurityId = BitConverter.ToUInt32(data, 48);
            FileAttributes = (FileAttributeFlags)BitConverter.ToUInt32(data, 52);
            // The stored length is in bytes of UTF-16 text: an offset of 60 and a length of 16
            // give 8 characters, read from data[60] through data[75].
            FileName = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, FILE_NAME_OFFSET_OFFSET), BitConverter.ToUInt16(data, FILE_NAME_LENGTH_OFFSET));
        }

        public uint RecordLength { get; }

        public ushort MajorVersion { get; }

        public ushort MinorVersion { get; }

        public FileReference FileReference { get; }

        public FileReference ParentFileReference { get; }

        public long Usn { get; }

        public DateTime TimestampUtc { get; }

        public ReasonsEnum Reasons { get; }

        public uint SourceInfo { get; }

        public uint SecurityId { get; }

        public FileAttributeFlags FileAttributes { get; }

        public string FileName { get; }

        public override string ToString()
        {
            return $"Usn={Usn} File={FileName} Reasons={Reasons}";
        }
    }
}
