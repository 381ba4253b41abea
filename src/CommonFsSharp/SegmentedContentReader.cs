/*
 * Presents data stored in fixed-size segments of an underlying provider as one contiguous byte
 * range. Read clamps the request to the total size and lets the subclass serve it whole through
 * SatisfyRequestUnsegmented. Otherwise it splits the request at segment boundaries and reads each
 * piece from the physical segment MapToPhysicalSegemnt returns. Init must run before Read, since
 * the sizes and provider are unset until then.
 */
using System;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp
{
	public abstract class SegmentedContentReader : IContentProvider
	{
		private uint m_segSizeBytes;
		private ulong m_totalSizeBytes;
		private IContentProvider m_disk;

		protected abstract uint SatisfyRequestUnsegmented(byte[] arr, int offsetInArr, ulong offsetBytes, uint lengthBytes);
		protected abstract ulong MapToPhysicalSegemnt(ulong virtSegment);

		protected void Init(uint segSizeBytes, ulong totalSizeBytes, IContentProvider disk)
		{
			m_segSizeBytes = segSizeBytes;
			m_totalSizeBytes = totalSizeBytes;
			m_disk = disk;

		}

		protected uint SegmentSizeBytes
		{
			get { return m_segSizeBytes; }
		}

		public Size Size => Size.FromBytes(m_totalSizeBytes);

		public uint Read(byte[] arr, int offsetInArr, ulong offsetBytes, uint lengthBytes)
		{
			var segForOffset = offsetBytes / m_segSizeBytes;
			var offsetInSeg = (int)(offsetBytes % m_segSizeBytes);

			// An offset equal to the total size passes this check and becomes a zero-length read
			// that returns 0.
			if (offsetBytes > m_totalSizeBytes)
			{
				throw new ArgumentOutOfRangeException(String.Format("offset {0} > size {1}", offsetBytes, m_totalSizeBytes));
			}

			if (offsetBytes + lengthBytes > m_totalSizeBytes)
			{
				lengthBytes = (uint)(m_totalSizeBytes - offsetBytes);
			}

			if (lengthBytes == 0)
			{
				return 0;
			}

			var res = SatisfyRequestUnsegmented(arr, offsetInArr, offsetBytes, lengthBytes);

			// A zero result means the subclass did not handle the request, so the segmented path
			// runs.
			if (res != 0)
				return res;

			var endInArr = offsetInArr + lengthBytes;
			while (offsetInArr < endInArr)
			{
				// With segment size 4096, offset 5000 and length 8000, this reads 3192 bytes from
				// segment 1 at 904, then 4096 from segment 2, then 712 from segment 3.
				var lengthToRead = (uint)(m_segSizeBytes - offsetInSeg);
				lengthToRead = (uint)Math.Min(lengthToRead, endInArr - offsetInArr);
				ReadVirtualBlock(arr, offsetInArr, segForOffset, offsetInSeg, lengthToRead);
				offsetInArr += (int)lengthToRead;
				offsetInSeg = 0;
				segForOffset++;
			}

			return lengthBytes;
		}

		protected virtual void ReadVirtualBlock(byte[] arr, int offsetInArr, ulong virtualBlock, int offsetBytesInBlock, uint lengthToRead)
		{
			var residentBlock = MapToPhysicalSegemnt(virtualBlock);

			var pos = residentBlock * m_segSizeBytes + (ulong)offsetBytesInBlock;

			m_disk.ReadFully(arr, offsetInArr, pos, lengthToRead);
		}
	}
}
