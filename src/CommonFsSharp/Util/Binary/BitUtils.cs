/*
 * Bit scans done by binary search: each step tests a mask covering half of the remaining width and
 * shifts the value so the search narrows to the other half. The non-Naked versions return 1-based
 * positions and 0 for a zero input. The Naked 64-bit versions return 0-based positions and do not
 * special-case zero.
 */
namespace CommonFsSharp.Util.Binary
{
	/// <summary>
	/// On performance: .NET ulongs are slow even on a 64 bit system. Try avoiding this type when working on
	/// this low level stuff. http://blogs.msdn.com/b/joshwil/archive/2005/05/18/419972.aspx
	/// </summary>
	public static class BitUtils
	{
		public static int FindFirstSetLeastSignificantBit(uint v)
		{
			if (v == 0) return 0;

			// Example: v = 0x00080000 (bit 19) takes the 16 and 2 steps plus the final 1, giving n
			// = 1 + 16 + 2 + 1 = 20.
			int n = 1;

			if ((v & 0xFFFF) == 0)
			{ n += 16; v >>= 16; }
			if ((v & 0xFF) == 0)
			{ n += 8; v >>= 8; }
			if ((v & 0xF) == 0)
			{ n += 4; v >>= 4; }
			if ((v & 0x3) == 0)
			{ n += 2; v >>= 2; }
			if ((v & 0x1) == 0)
			{ n += 1; }

			return n;
		}

		public static int NakedFindFirstSetLeastSignificantBit64(ulong v)
		{
			int n = 0;

			if ((v & 0x00000000FFFFFFFF) == 0)
			{ n += 32; v >>= 32; }
			if ((v & 0x000000000000FFFF) == 0)
			{ n += 16; v >>= 16; }
			if ((v & 0x00000000000000FF) == 0)
			{ n += 8; v >>= 8; }
			if ((v & 0x000000000000000F) == 0)
			{ n += 4; v >>= 4; }
			if ((v & 0x0000000000000003) == 0)
			{ n += 2; v >>= 2; }
			if ((v & 0x0000000000000001) == 0)
			{ n += 1; }

			return n;
		}

		public static int FindFirstSetLeastSignificantBit64(ulong v)
		{
			if (v == 0) return 0;
			return NakedFindFirstSetLeastSignificantBit64(v) + 1;
		}

		public static int FindLastSetLeastSignificantBit(uint v)
		{
			if (v == 0) return 0;

			// Counts down from 32 while shifting left, so the highest set bit moves to the top.
			// For example, v = 1 ends at 1.
			int n = 32;

			if ((v & 0xFFFF0000) == 0)
			{ n -= 16; v <<= 16; }
			if ((v & 0xFF000000) == 0)
			{ n -= 8; v <<= 8; }
			if ((v & 0xF0000000) == 0)
			{ n -= 4; v <<= 4; }
			if ((v & 0xC0000000) == 0)
			{ n -= 2; v <<= 2; }
			if ((v & 0x80000000) == 0)
			{ n -= 1; }

			return n;
		}

		public static int NakedFindLastSetLeastSignificantBit64(ulong v)
		{
			int n = 63;

			if ((v & 0xFFFFFFFF00000000) == 0)
			{ n -= 32; v <<= 32; }
			if ((v & 0xFFFF000000000000) == 0)
			{ n -= 16; v <<= 16; }
			if ((v & 0xFF00000000000000) == 0)
			{ n -= 8; v <<= 8; }
			if ((v & 0xF000000000000000) == 0)
			{ n -= 4; v <<= 4; }
			if ((v & 0xC000000000000000) == 0)
			{ n -= 2; v <<= 2; }
			if ((v & 0x8000000000000000) == 0)
			{ n -= 1; }

			return n;
		}

		public static int FindLastSetLeastSignificantBit64(ulong v)
		{
			if (v == 0) return 0;
			return NakedFindLastSetLeastSignificantBit64(v) + 1;
		}

		/// <summary>
		/// Finds the lowest clear bit as a 0-based index by scanning the complement. For example, v
		/// = 0b0111 gives 3.
		/// </summary>
		public static int FindFirstNotSetLeastSignificantBit64(ulong v)
		{
			return NakedFindFirstSetLeastSignificantBit64(~v);
		}
	}
}
