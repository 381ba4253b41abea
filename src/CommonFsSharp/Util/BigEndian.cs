/*
 * Static helpers that decode big-endian unsigned integers, GUIDs and null-terminated strings from
 * a byte array at a given offset. Wider reads are built from narrower ones, and the int-offset
 * overloads cast to uint and forward. The array is only checked with Debug.Assert, so reading past
 * its end throws from the array access itself.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace CommonFsSharp.Util
{
	public static class BigEndian
	{
		public static ulong ToUInt64(byte[] arr, uint offsetBytes)
		{
			Debug.Assert(arr != null);
			// The high word comes from the first four bytes. For example, bytes 00 00 00 01 00 00
			// 00 02 give 0x0000000100000002.
			ulong val = ToUInt32(arr, offsetBytes);
			val <<= 32;
			val |= ToUInt32(arr, offsetBytes + 4);
			return val;
		}

		public static uint ToUInt32(byte[] arr, int offsetBytes)
		{
			return ToUInt32(arr, (uint)offsetBytes);
		}

		public static uint ToUInt32(byte[] arr, uint offsetBytes)
		{
			Debug.Assert(arr != null);
			uint val = (uint)arr[offsetBytes] << 24;
			val |= (uint)arr[offsetBytes + 1] << 16;
			val |= (uint)arr[offsetBytes + 2] << 8;
			val |= arr[offsetBytes + 3];
			return val;
		}

		public static ushort ToUInt16(byte[] arr, int offsetBytes)
		{
			return ToUInt16(arr, (uint)offsetBytes);
		}

		public static ushort ToUInt16(byte[] arr, uint offsetBytes)
		{
			Debug.Assert(arr != null);
			ushort val = (ushort)(arr[offsetBytes] << 8);
			val |= arr[offsetBytes + 1];
			return val;
		}

		public static ulong ToUInt(byte[] arr, int offsetBytes, int fieldSize)
		{
			return ToUInt(arr, (uint)offsetBytes, (uint)fieldSize);
		}

		/// <summary>
		/// Picks the reader by field width in bytes; any size other than 2, 4 or 8 throws.
		/// </summary>
		public static ulong ToUInt(byte[] arr, uint offsetBytes, uint fieldSize)
		{
			switch (fieldSize)
			{
				case 2:
					return ToUInt16(arr, offsetBytes);
				case 4:
					return ToUInt32(arr, offsetBytes);
				case 8:
					return ToUInt64(arr, offsetBytes);
				default:
					throw new Exception("unsupported field size " + fieldSize);
			}
		}

		public static Guid ToGuid(byte[] arr, uint offsetBytes)
		{
			Debug.Assert(arr != null);
			// The first three Guid fields are read big-endian, and the last eight bytes are passed
			// in array order.
			return new Guid(
				ToUInt32(arr, offsetBytes),
				ToUInt16(arr, offsetBytes + 4),
				ToUInt16(arr, offsetBytes + 6),
				arr[offsetBytes + 8],
				arr[offsetBytes + 9],
				arr[offsetBytes + 10],
				arr[offsetBytes + 11],
				arr[offsetBytes + 12],
				arr[offsetBytes + 13],
				arr[offsetBytes + 14],
				arr[offsetBytes + 15]);
		}

		public static string GetNullTerminatedString(byte[] arr, uint offsetBytes, uint count)
		{
			return GetNullTerminatedString(arr, offsetBytes, count, Encoding.ASCII);
		}

		public static string GetNullTerminatedString(byte[] arr, uint offsetBytes, uint count, Encoding encoding)
		{
			Debug.Assert(arr != null);
			// Copies up to count bytes and stops at the first zero byte. With no zero, all count
			// bytes are decoded, and either way the result is Unicode-normalized.
			var asciiArr = new byte[count];
			for (int i = 0; i < count; i++)
			{
				var byt = arr[i + offsetBytes];
				if (byt == 0)
				{
					return encoding.GetString(asciiArr, 0, i).Normalize();
				}
				asciiArr[i] = byt;
			}

			return encoding.GetString(asciiArr).Normalize();
		}
	}
}
