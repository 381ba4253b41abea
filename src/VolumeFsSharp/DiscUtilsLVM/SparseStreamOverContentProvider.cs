/*
 * Wraps an IContentProvider as a read-only, seekable DiscUtils SparseStream whose length is fixed
 * when it is constructed. Seek, the Position setter and Read all share one position field. Each
 * read starts at that position and moves it forward by the number of bytes the provider reports.
 * Seeking works relative to the start or to the current position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonFsSharp.Interfaces;
using DiscUtils.Streams;

namespace VolumeFsSharp.DiscUtilsLVM
{
	public class SparseStreamOverContentProvider : SparseStream
	{
		/// <summary>
		/// Supplies the bytes; it is read at absolute offsets taken from m_position.
		/// </summary>
		private readonly IContentProvider m_contentProvider;
		private long m_position;
		private readonly long         m_length;
		/// <summary>
		/// Seek and Read take this lock, so one thread cannot move the position while another is
		/// reading from it and advancing it.
		/// </summary>
		private readonly object       m_lock = new object();

		public SparseStreamOverContentProvider(IContentProvider contentProvider, long length)
		{
			m_contentProvider = contentProvider;
			m_length          = length;
		}

		public override void Flush()
		{
			throw new NotImplementedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			lock (m_lock)
			{
				switch (origin)
				{
					case SeekOrigin.Current:
						// Adds the offset to the current position, so a negative offset moves
						// backwards; the result is not compared with m_length.
						m_position += offset;
						break;
					case SeekOrigin.Begin:
						m_position = offset;
						break;
					case SeekOrigin.End:
					default:
						throw new NotImplementedException();
				}

				return m_position;
			}
		}

		public override void SetLength(long value)
		{
			throw new NotImplementedException();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			lock (m_lock)
			{
				// The position is passed as an unsigned absolute offset. For example, at position
				// 1000 with count 512, the provider reads from offset 1000 and, if it returns 512,
				// the position becomes 1512.
				var bytesRead = (int) m_contentProvider.Read(buffer, offset, (ulong) m_position, (uint) count);
				m_position += bytesRead;
				return bytesRead;
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotImplementedException();
		}

		public override bool CanRead => true;

		public override bool CanSeek => true;

		public override bool CanWrite => false;

		public override long Length => m_length;

		public override long Position
		{
			get { return m_position; }
			// Goes through Seek so that setting the position takes the same lock.
			set { Seek(value, SeekOrigin.Begin); }
		}

		public override IEnumerable<StreamExtent> Extents
		{
			get { throw new NotImplementedException(); }
		}
	}
}
