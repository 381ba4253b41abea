/*
 * Stream helpers: copy the rest of a stream to an array, compare two streams byte by byte, and
 * read up to a count of bytes with the result trimmed to what was actually read.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace CommonFsSharp.Streams
{
    public static class StreamExtensions
    {
        public static byte[] ToArray(this Stream stream)
        {
            Debug.Assert(stream != null);

            // CopyTo reads from the current position to the end, so the array holds only the bytes
            // after that position.
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static bool Equals(this Stream lhs, Stream rhs)
        {
            // The same reference, including both being null, is equal before any null check runs;
            // a single null argument throws.
            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (lhs == null || rhs == null)
            {
                throw new ArgumentNullException(lhs == null ? nameof(lhs) : nameof(rhs));
            }

            if (lhs.Length != rhs.Length)
            {
                return false;
            }

            // Comparing consumes both streams, reading from their current positions and advancing
            // each of them by up to Length bytes.
            for (long i = 0; i < lhs.Length; i++)
            {
                int val1 = lhs.ReadByte();
                int val2 = rhs.ReadByte(); 
                if ( val1.CompareTo(val2) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        public static byte[] Read(this Stream stream, int count)
        {
            Debug.Assert(stream != null);
            byte[] result = new byte[count];
            // A single Read call may return fewer bytes than asked for even before the end, so the
            // array is shrunk to the count actually read, and is empty when nothing was read.
            int actual = stream.Read(result, 0, count);
            if (actual < count)
            {
                Array.Resize(ref result, actual);
            }

            return result;
        }

        public static byte[] Read(this Stream stream, uint count)
        {
            return stream.Read((int)count);
        }
    }
}
