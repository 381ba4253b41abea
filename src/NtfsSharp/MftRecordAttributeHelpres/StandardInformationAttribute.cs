/*
 * Decodes the standard information attribute of an MFT record into timestamps, an update sequence
 * number and attribute flags. The constructor reads the whole attribute content and parses it at
 * fixed offsets. A timestamp that cannot be converted becomes null and is logged with the record
 * number rather than failing the parse.
 */
using System;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.Log;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    internal class StandardInformationAttribute
    {
        private static Logger s_logger = LogManager.GetCurrentClassLogger();

        private FileReference m_fileReference;

        public DateTime? CreationTimestampUtc { get; private set; }

        public DateTime? LastAccessTimestampUtc { get; private set; }

        public DateTime? LastWriteTimestampUtc { get; private set; }

        public ulong UpdateSequenceNumber { get; private set; }

        private StandardInformationFlags m_flags;

        /// <summary>
        /// True when the reparse point bit is set in the attribute's flags.
        /// </summary>
        public bool IsLink
        {
            get { return m_flags.HasFlag(StandardInformationFlags.ReparsePoint); }
        }

        public StandardInformationAttribute(
            MftRecordAttribute attribute,
           FileReference fileRef)
        {
            // Rejects any attribute whose type is not standard information before its content is
            // read.
            if (attribute.Type != MftRecordAttribute.AttibuteType.StandardInformation)
                throw new Exception("wrong type " + attribute.Type);
            var content = attribute.ReadFully(0, (uint)attribute.GetContentLength());
            // m_fileReference must be set before Init, because ReadFileDateTimeUtc logs its
            // RecordNumber.
            m_fileReference = fileRef;
            Init(new PartialArray(content));
        }

        [Flags]
        internal enum StandardInformationFlags : uint
        {
            None = 0x0,
            ReadOnly = 0x1,
            Hidden = 0x2,
            System = 0x4,
            Archive = 0x20,
            Device = 0x40,
            Normal = 0x80,
            Temporary = 0x100,
            Sparse = 0x200,
            ReparsePoint = 0x400,
            Compressed = 0x800,
            Offline = 0x1000,
            NotIndexed = 0x2000,
            Encrypted = 0x4000
        }


        
        private void Init(PartialArray data)
        {
            CreationTimestampUtc = ReadFileDateTimeUtc(data, 0);
            LastWriteTimestampUtc = ReadFileDateTimeUtc(data, 8);
            LastAccessTimestampUtc = ReadFileDateTimeUtc(data, 0x18);
            // The flags are a 32-bit value at 0x20; the enum cast keeps bits that
            // StandardInformationFlags does not name.
            m_flags = (StandardInformationFlags)data.ToUInt32(0x20);

            // The update sequence number is read only when the content is long enough to hold its
            // 8 bytes at 0x40; shorter content leaves it at 0.
            if (data.Length >= 0x48)
            {
                UpdateSequenceNumber = data.ToUInt64(0x40);
            }
        }

        /// <summary>
        /// Converts a 64-bit little-endian FILETIME; the two caught exceptions cover values that
        /// cannot be turned into a DateTime.
        /// </summary>
        private DateTime? ReadFileDateTimeUtc(PartialArray buffer, int offset)
        {
            try
            {
                var val = buffer.ToInt64LittleEndian(offset);
                return NtfsTimeParser.FromFileTimeUtc(val);
            }
            catch (ArgumentOutOfRangeException)
            {
                s_logger.Debug("Invalid timestamp found at MTFS record {0}. Offset: 0x{1:X}", new object[] { m_fileReference.RecordNumber, offset });
                return null;
            }
            catch (OverflowException)
            {
                s_logger.Debug("Invalid timestamp (overflow) found at MTFS record {0}. Offset: 0x{1:X}", new object[] { m_fileReference.RecordNumber, offset });
                return null;
            }
        }
    }
}
