/*
 * Splits mount-point reparse data into four 16-bit name offsets and lengths and the path buffer
 * that follows the 8-byte header. The offsets are relative to that path buffer, not to the start
 * of the data, and MountPointTarget decodes the names from it.
 */
using System;

namespace NtfsSharp.Reparse.MountPoints
{
	internal class MountPointReparseData
	{
		private const int SUBST_NAME_OFFSET_OFFSET = 0;
		private const int SUBST_NAME_LENGTH_OFFSET = 2;
		private const int PRINT_NAME_OFFSET_OFFSET = 4;
		private const int PRINT_NAME_LENGTH_OFFSET = 6;
		private const int HEADER_LENGTH = 8;

		public ushort SubstNameOffset { get; }
		public ushort SubstNameLength { get; }
		public ushort PrintNameOffset { get; }
		public ushort PrintNameLength { get; }
		public byte[] PathBuffer { get; }
		public MountPointReparseData(byte[] data)
		{
			SubstNameOffset = BitConverter.ToUInt16(data, SUBST_NAME_OFFSET_OFFSET);
			SubstNameLength = BitConverter.ToUInt16(data, SUBST_NAME_LENGTH_OFFSET);
			PrintNameOffset = BitConverter.ToUInt16(data, PRINT_NAME_OFFSET_OFFSET);
			PrintNameLength = BitConverter.ToUInt16(data, PRINT_NAME_LENGTH_OFFSET);

			// Data shorter than 8 bytes already fails in the reads above; exactly 8 bytes gives an
			// empty path buffer.
			var pathBuffer = new byte[data.Length - HEADER_LENGTH];
			Array.ConstrainedCopy(data, HEADER_LENGTH, pathBuffer, 0, pathBuffer.Length);
			this.PathBuffer = pathBuffer;
		}

		public static explicit operator MountPointReparseData(ReparsePointAttribute attribute)
		{
			var result = new MountPointReparseData(attribute.ReparseData);
			return result;
		}
	}
}
