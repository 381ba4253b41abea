/*
 * Splits symbolic-link reparse data into four 16-bit name offsets and lengths, a 32-bit flags word
 * at offset 8, and the path buffer that follows the 12-byte header. The name offsets index into
 * that path buffer, which SymLinkTarget decodes.
 */
using System;

namespace NtfsSharp.Reparse.SymLinks
{
	internal class SymlinkReparseData
	{
		private const int SUBST_NAME_OFFSET_OFFSET = 0;
		private const int SUBST_NAME_LENGTH_OFFSET = 2;
		private const int PRINT_NAME_OFFSET_OFFSET = 4;
		private const int PRINT_NAME_LENGTH_OFFSET = 6;
		private const int FLAGS_OFFSET = 8;
		private const int HEADER_LENGTH = 12;

		public SymlinkReparseData(byte[] data)
		{
			SubstNameOffset = BitConverter.ToUInt16(data, SUBST_NAME_OFFSET_OFFSET);
			SubstNameLength = BitConverter.ToUInt16(data, SUBST_NAME_LENGTH_OFFSET);
			PrintNameOffset = BitConverter.ToUInt16(data, PRINT_NAME_OFFSET_OFFSET);
			PrintNameLength = BitConverter.ToUInt16(data, PRINT_NAME_LENGTH_OFFSET);
			var flags = BitConverter.ToUInt32(data, FLAGS_OFFSET);
			Flags = flags;

			// The path buffer starts at offset 12, four bytes later than in the mount-point
			// layout, because the flags word sits in between; the name offsets are relative to
			// this buffer.
			var pathBuffer = new byte[data.Length - HEADER_LENGTH];
			Array.ConstrainedCopy(data, HEADER_LENGTH, pathBuffer, 0, pathBuffer.Length);
			this.PathBuffer = pathBuffer;
		}

		public ushort SubstNameOffset { get; private set; }

		public ushort SubstNameLength { get; private set; }

		public ushort PrintNameOffset { get; private set; }

		public ushort PrintNameLength { get; private set; }

		public uint Flags { get; private set; }

		public byte[] PathBuffer { get; private set; }

		public static explicit operator SymlinkReparseData(ReparsePointAttribute attribute)
		{
			var result = new SymlinkReparseData(attribute.ReparseData);
			return result;
		}
	}
}
