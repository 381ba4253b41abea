using System;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.ContentProviders
{
    /// <summary>
    /// Wraps a Byte array as a CP
    /// </summary>
    public class ByteArrayContentProvider : IContentProvider
    {
        private byte[] m_data;

        public ByteArrayContentProvider(byte[] data)
        {
            m_data = data;
        }

        public Size Size
        {
            get { return Size.FromBytes(m_data.Length); }
        }

        /// <summary>
        /// Read a specified amount of bytes at a starting logical absolute offset
        /// within an object. Reads less data if not enough data is available respectively.
        /// </summary>
        /// <param name="offsetInDiskInBytes">The absolute offset in bytes within an object from 0.</param>
        /// <param name="lengthBytes">The amount of logical bytes to read.</param>
        /// <returns>The actual amount of bytes read.</returns>
        public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            ulong available = offsetInDiskInBytes < (ulong)m_data.Length ? (ulong)m_data.Length - offsetInDiskInBytes : 0;
            uint toRead = (uint)Math.Min(lengthBytes, available);
            if (toRead == 0)
                return 0;
            Array.ConstrainedCopy(m_data, (int)offsetInDiskInBytes, arr, startOffsetInArr, (int)toRead);
            return toRead;
        }
    }
}
