/*
 * Exposes a window of another content provider: each read has the fixed Offset added and is passed
 * to the wrapped provider. When Length is set, any read that would run past the end of the window
 * throws instead of being shortened. For example, with Offset 1024 and Length 4096, a read of 100
 * bytes at 10 becomes an inner read at 1034, while a read of 100 bytes at 4000 throws. With Length
 * null there is no bound, and the wrapped provider's own short-read behaviour applies.
 */
using System;
using CommonFsSharp.Interfaces;

namespace CommonFsSharp.ContentProviders
{
    /// <summary>
    /// Provides a content provider which offsets requests by a specified value
    /// </summary>
    public sealed class PartOfContentProvider : IContentProvider
    {
        private IContentProvider ContentProvider { get; }
        private ulong Offset { get; }
        public uint? Length { get; }

        public PartOfContentProvider(IContentProvider contentProvider, ulong offset, uint? length)
        {
            ContentProvider = contentProvider ?? throw new ArgumentNullException(nameof(contentProvider));
            Offset = offset;
            Length = length;
        }

        public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            // The sum is computed as long, so a large uint length cannot wrap around. Because this
            // check runs before any read, the buffer is never partly filled when it fails.
            if (startOffsetInArr + lengthBytes > arr.Length)
            {
                throw new ArgumentException($"Buffer length {arr.Length} is insufficient to read {lengthBytes} bytes from offset of {startOffsetInArr}");
            }

            if (Length != null)
            {
                if (offsetInDiskInBytes + lengthBytes > Length.Value)
                {
                    throw new InvalidOperationException($"Reading {lengthBytes} bytes from offset {offsetInDiskInBytes} will over-read window length of {Length.Value} bytes");
                }
            }

            // The window-relative offset becomes an absolute offset in the wrapped provider; for
            // example, 10 with Offset 1024 gives 1034.
            var offsetInActualCp = offsetInDiskInBytes + Offset;

            return ContentProvider.Read(arr, startOffsetInArr, offsetInActualCp, lengthBytes);
        }
    }
}
