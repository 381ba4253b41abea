/*
 * Holds the value of a resident attribute, which is stored inside the attribute record itself. It
 * copies that value into a private byte array and serves reads and the content length from it.
 */
using System;
using CommonFsSharp;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    class ResidentContentProvider: IAttributeContentProvider
    {
        private readonly byte[] m_data;

        public const int VALUE_LENGTH_OFFSET = 0x10;
        public const int VALUE_OFFSET_OFFSET = 0x14;
        public const int FLAGS_OFFSET = 0x16;

        
        public ResidentContentProvider(PartialArray data)
        {
            var length = data.ToUInt32(VALUE_LENGTH_OFFSET);
            var offset = data.ToUInt16(VALUE_OFFSET_OFFSET);
            // The sum is taken as long so that a large length cannot wrap around and slip past the
            // bounds check.
            if ((long)offset + length > data.Length)
                throw new InvalidMetadataException(string.Format(
                    "Invalid resident attribute: value exceeds attribute bounds. Value offset = {0}, Value length = {1}, Attribute length = {2}",
                    offset, length, data.Length));
            m_data = data.ToArray(offset, (int)length);
        }

        /// <summary>
        /// offsetInDiskInBytes is an offset within the value. Array.Copy throws if the range runs
        /// past the value; otherwise the full requested length is copied and returned.
        /// </summary>
        public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            Array.Copy(m_data, (long)offsetInDiskInBytes, arr, startOffsetInArr, lengthBytes);
            return lengthBytes;
        }

        public ulong GetContentLength()
        {
            return (ulong) m_data.Length;
        }
    }
}
