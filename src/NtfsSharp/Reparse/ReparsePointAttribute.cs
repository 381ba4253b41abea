/*
 * Reads a reparse-point attribute's 32-bit tag at offset 0, its 16-bit data length at offset 4,
 * and then that many data bytes starting at offset 8. A null attribute converts to null, and the
 * resulting ReparseData is the input that the mount-point and symbolic-link parsers take.
 */
using System;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.Reparse
{
	/// <summary>
	/// From https://msdn.microsoft.com/en-us/library/cc232006.aspx
	/// </summary>
	internal class ReparsePointAttribute
	{
		private const ulong REPARSE_TAG_OFFSET = 0;
		private const ulong REPARSE_DATA_LENGTH_OFFSET = 4;

		private const ulong REPARSE_DATA_OFFSET = 0x8;

		private ReparsePointAttribute()
		{
		}

		public PredefinedReparseTags ReparseTag { get; private set; }

		public ushort ReparseDataLength { get; private set; }

		private ushort Reserved { get; set; }

		public byte[] ReparseData { get; private set; }

		public static explicit operator ReparsePointAttribute(MftRecordAttribute attribute)
		{
			if (attribute == null)
			{
				return null;
			}

			var result = new ReparsePointAttribute
			{
				ReparseTag = (PredefinedReparseTags)BitConverter.ToUInt32(attribute.ReadFully(offset: REPARSE_TAG_OFFSET, bytesToRead: 4), 0),
				ReparseDataLength = BitConverter.ToUInt16(attribute.ReadFully(offset: REPARSE_DATA_LENGTH_OFFSET, bytesToRead: 2), 0)
			};

			// The data read starts after the 8-byte header, and its length comes from the header
			// field read above, so a length of 0 reads nothing.
			result.ReparseData = attribute.ReadFully(offset: REPARSE_DATA_OFFSET, bytesToRead: result.ReparseDataLength);
			return result;
		}
	}
}
