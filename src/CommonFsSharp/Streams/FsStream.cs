using System;
using System.IO;

namespace CommonFsSharp.Streams
{
    /// <summary>
    /// Read-only base: writing, flushing and resizing throw NotSupportedException, and CanWrite is
    /// false.
    /// </summary>
    public abstract class FsStream : Stream
    {
        /// <summary>
        /// startingOffset is only stored and reported here; it is not applied to reads or seeks.
        /// </summary>
        protected FsStream(long startingOffset = 0)
        {
            m_startingOffset = startingOffset;
        }

        public override void Flush()
        {
            throw new NotSupportedException("Stream flushing not supported");
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException("Length setting not supported");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException("Writing to stream not supported");
        }

        public override bool CanWrite => false;

        /// <summary>
        /// Stream may start at a specific offset, e.g. if it reads data from a partition or something. This means that
        /// the next read might actually be of an offset far away than what we truly (from 0 onwards).
        /// This method should be used whenever there's a need to know where the stream begins
        /// </summary>
        public virtual long GetStreamStartingOffset() => m_startingOffset;

        protected readonly long m_startingOffset;
    }
}
