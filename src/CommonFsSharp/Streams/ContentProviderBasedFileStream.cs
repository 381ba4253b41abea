/*
 * Serves a file's bytes from a content provider. It keeps its own position and clips each read to
 * the given length; seeking only moves the position.
 */
using System;
using System.IO;
using CommonFsSharp.Interfaces;

namespace CommonFsSharp.Streams
{
    /// <summary>
    /// A read-only stream over the first <c>length</c> bytes of a content provider.
    /// </summary>
    public class ContentProviderBasedFileStream : FsStream
    {
        private readonly IContentProvider m_contentProvider;
        private readonly long m_length;
        private long m_position;

        /// <summary>
        /// startingOffset goes only to the FsStream base. The position still starts at zero, and
        /// reads pass the position alone to the provider, not the position plus startingOffset.
        /// </summary>
        public ContentProviderBasedFileStream(IContentProvider contentProvider, long length, long startingOffset = 0) : base(startingOffset)
        {
            m_contentProvider = contentProvider ?? throw new ArgumentNullException(nameof(contentProvider));
            m_length = length;
        }

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override long Length => m_length;

        public override long Position
        {
            get => m_position;
            set => m_position = value;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Clips the request to what remains. With length 100, position 90 and count 50, toRead
            // is 10. At or past the end toRead is zero or negative, and nothing is read.
            var toRead = Math.Min(count, m_length - m_position);
            if (toRead <= 0)
            {
                return 0;
            }

            // The position advances by the count the provider returns, which may be less than
            // toRead.
            var read = (int)m_contentProvider.Read(buffer, offset, (ulong)m_position, (uint)toRead);
            m_position += read;
            return read;
        }

        /// <summary>
        /// Sets the position without checking bounds; a Read at or past the end then returns 0.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    m_position = offset;
                    break;
                case SeekOrigin.Current:
                    m_position += offset;
                    break;
                case SeekOrigin.End:
                    m_position = m_length + offset;
                    break;
            }

            return m_position;
        }
    }
}
