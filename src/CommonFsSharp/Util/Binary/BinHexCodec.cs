/*
 * Converts between byte arrays and hexadecimal text, two characters per byte with the high nibble
 * first. Both string overloads route through WriteHexString on a TextWriter, so encoding shares
 * one loop. Decoding accepts either letter case and throws FormatException on odd lengths or
 * non-hex characters.
 */
using System;
using System.IO;

namespace CommonFsSharp.Util.Binary
{
	public static class BinHexCodec
	{        
		/// <summary>
		/// Shared result for empty input, so every empty decode returns the same array instance.
		/// </summary>
		private static readonly byte[] s_emptyBuffer = new byte[0];

		public static string ToHexString(byte[] data, bool upperCase = false)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			return ToHexString(data, 0, data.Length, upperCase);
		}

        
		public static string ToHexString(byte[] data, int offset, int length, bool upperCase = false)
		{
			using (var strWriter = new StringWriter())
			{
				WriteHexString(strWriter, data, offset, length, upperCase);
				strWriter.Flush();
				return strWriter.ToString();
			}
		}
        
		public static void WriteHexString(TextWriter writer, byte[] data, int offset, int length, bool upperCase = false)
		{
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (data == null)
				throw new ArgumentNullException("data");
			if (offset < 0)
				throw new ArgumentOutOfRangeException("offset");
			if (length < 0)
				throw new ArgumentOutOfRangeException("length");
			// This bounds check runs after the sign checks. For example, offset 3 with length 2 on
			// a 4-byte array fails here.
			if (offset + length > data.Length)
				throw new ArgumentOutOfRangeException("offset");

			var baseAlpha = upperCase ? 'A' : 'a';
			for (int i = 0; i < length; i++)
			{
				byte msn = (byte)(data[offset + i] / 16);
				byte lsn = (byte)(data[offset + i] % 16);
				// Byte 0xAF splits into 10 and 15 and is written as "af", or "AF" when upperCase
				// is set.
				writer.Write((char)(msn < 10 ? (ushort)(msn + '0') : (ushort)((msn - 10) + baseAlpha)));
				writer.Write((char)(lsn < 10 ? (ushort)(lsn + '0') : (ushort)((lsn - 10) + baseAlpha)));
			}
		}
        
		public static byte[] FromHexString(string data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			if (data.Length == 0)
				return s_emptyBuffer;

			if (data.Length % 2 != 0)
			{
				throw new FormatException("Invalid Hex string format.");
			}

			var buffer = new byte[data.Length / 2];
			// j indexes output bytes and i the character pair. For example, "1F" yields (1 << 4) |
			// 15 = 31.
			for (int j = 0, i = 0; j < buffer.Length; j++, i += 2)
			{
				var msn = h(data[i]);
				var lsn = h(data[i + 1]);
				buffer[j] = (byte) ((msn << 4) | lsn);
			}

			return buffer;
		}

		internal static byte h(char c)
		{
			if (c >= '0' && c <= '9')
				return (byte)(c - '0');
			if (c >= 'a' && c <= 'f')
				return (byte)(c - 'a' + 10);
			if (c >= 'A' && c <= 'F')
				return (byte)(c - 'A' + 10);
			throw new FormatException("Invalid Hex string format.");
		}		
	}
}
