/*
 * Wraps any Stream as a read-only FsStream. Reads, seeking, position and length all go straight to
 * the wrapped stream, while the writing members throw from the base class.
 */
using System;
using System.IO;

namespace CommonFsSharp.Streams
{
    public class FsStreamAdapter : FsStream
    {
        private readonly Stream m_stream;

        public FsStreamAdapter(Stream stream, long startingOffset = 0) : base(startingOffset)
        {
            m_stream = stream ?? throw new ArgumentNullException(nameof(stream));
        }
     
        /// <summary>
        /// The starting offset given to the constructor is only reported by
        /// GetStreamStartingOffset. Seek and Position are passed through unchanged and are not
        /// shifted by it.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return m_stream.Seek(offset, origin);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return m_stream.Read(buffer, offset, count);
        }

        public override bool CanRead => m_stream.CanRead;
        public override bool CanSeek => m_stream.CanSeek;
        public override long Length => m_stream.Length;

        public override long Position
        {
            get => m_stream.Position;
            set => m_stream.Position = value;
        }
    }
}
