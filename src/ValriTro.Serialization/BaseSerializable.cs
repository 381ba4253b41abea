/*
 * Reads and writes a bracketed text format one field at a time over StreamReader and StreamWriter.
 * Integers go out as uppercase hex between '<' and '>', strings as <"text">, and byte arrays as
 * bare pairs of hex digits written in fixed-size chunks. Each Deserialize helper reads one char
 * first: if it equals the caller's containerEndChar it returns false with a default value,
 * otherwise it demands '<'. All single-char reads go through ReadChar, so a stream that ends
 * mid-field raises FormatException. Derived types build their Serialize, Deserialize and SetRandom
 * on these static helpers and random generators.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

namespace ValriTro.Serialization
{
    /// <summary>
    /// The format carries no field names, so a derived type's Deserialize must read fields in
    /// exactly the order its Serialize writes them.
    /// </summary>
    public abstract class BaseSerializable : IComparable
    {
        /// <summary>
        /// Size in chars of the scratch buffer for byte-array encoding; each byte takes two chars,
        /// so the default 6144 chars move 3072 bytes per chunk. It is read on every call, so
        /// changing it alters later chunk sizes. It must stay at least 2 for non-empty arrays,
        /// because a one-char buffer gives zero-byte chunks and the chunk loops never advance.
        /// </summary>
        static public int helperByteSize = 6 * 1024;

        /// <summary>
        /// internal method for streaming an enum type
        /// </summary>
        static public bool DeserializeEnum<T>(StreamReader s, char containerEndChar, out T val)
        {
            int intv;
            var res = DeserializeInt(s, containerEndChar, out intv);
            // Unboxing an int to T only succeeds when T is an enum with an int underlying type;
            // otherwise InvalidCastException is thrown. On a container end, res is false and val
            // is the enum value 0.
            val = (T)(object)intv;
            return res;
        }

        static public bool DeserializeInt(StreamReader s, char containerEndChar, out int iOut)
        {
            char[] intPrefix = new char[1];
            StringBuilder strInt = new StringBuilder();
            ReadChar(s, intPrefix);
            if (intPrefix[0] == containerEndChar)
            {
                iOut = 0;
                return false;
            }

            if (intPrefix[0] != '<')
            {
                throw new FormatException("int serailization does not start with '<'");
            }
            ReadChar(s, intPrefix);
            // Collects every char up to '>' with no length limit; the '>' itself is consumed but
            // not kept.
            while (intPrefix[0] != '>')
            {
                strInt.Append(intPrefix[0]);
                ReadChar(s, intPrefix);
            }

            uint x;
            // Parses as unsigned hex so the two's-complement text written by "{0:X}" round-trips:
            // "FFFFFFFF" gives 4294967295, and the cast below turns it into -1. An empty "<>" or a
            // non-hex char fails TryParse and throws.
            if (!uint.TryParse(strInt.ToString(), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out x))
            {
                throw new FormatException("int serialization \"" + strInt + "\" does not evaluate to a number");
            }

            iOut = (int)x;
            return true;
        }

        static public bool DeserializeLong(StreamReader s, char containerEndChar, out long iOut)
        {
            char[] longPrefix = new char[1];
            StringBuilder strLong = new StringBuilder();
            ReadChar(s, longPrefix);
            if (longPrefix[0] == containerEndChar)
            {
                iOut = 0;
                return false;
            }

            if (longPrefix[0] != '<')
            {
                throw new FormatException("long serailization does not start with '<'");
            }
            ReadChar(s, longPrefix);
            while (longPrefix[0] != '>')
            {
                strLong.Append(longPrefix[0]);
                ReadChar(s, longPrefix);
            }

            ulong x;
            // Same scheme with 64 bits: "FFFFFFFFFFFFFFFF" parses to ulong.MaxValue and the cast
            // gives -1L.
            if (!ulong.TryParse(strLong.ToString(), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out x))
            {
                throw new FormatException("long serialization \"" + strLong + "\" does not evaluate to a number");
            }

            iOut = (long)x;
            return true;
        }

        static public bool DeserializeUint(StreamReader s, char containerEndChar, out uint iOut)
        {
            char[] uintPrefix = new char[1];
            StringBuilder strUint = new StringBuilder();
            ReadChar(s, uintPrefix);
            if (uintPrefix[0] == containerEndChar)
            {
                iOut = 0;
                return false;
            }

            if (uintPrefix[0] != '<')
            {
                throw new FormatException("uint serailization does not start with '<'");
            }
            ReadChar(s, uintPrefix);
            while (uintPrefix[0] != '>')
            {
                strUint.Append(uintPrefix[0]);
                ReadChar(s, uintPrefix);
            }

            // No cast is needed here; hex text that does not fit in 32 bits fails TryParse and
            // throws FormatException.
            if (!uint.TryParse(strUint.ToString(), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out iOut))
            {
                throw new FormatException("uint serialization \"" + strUint + "\" does not evaluate to a number");
            }

            return true;
        }

        static public bool DeserializeUlong(StreamReader s, char containerEndChar, out ulong iOut)
        {
            char[] ulongPrefix = new char[1];
            StringBuilder strUlong = new StringBuilder();
            ReadChar(s, ulongPrefix);
            if (ulongPrefix[0] == containerEndChar)
            {
                iOut = 0;
                return false;
            }

            if (ulongPrefix[0] != '<')
            {
                throw new FormatException("ulong serailization does not start with '<'");
            }
            ReadChar(s, ulongPrefix);
            while (ulongPrefix[0] != '>')
            {
                strUlong.Append(ulongPrefix[0]);
                ReadChar(s, ulongPrefix);
            }

            if (!ulong.TryParse(strUlong.ToString(), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out iOut))
            {
                throw new FormatException("ulong serialization \"" + strUlong + "\" does not evaluate to a number");
            }

            return true;
        }

        /// <summary>
        /// Reads one char into buffer[0]; a truncated input throws instead of leaving the last char
        /// in place, which would make the read loops spin for ever.
        /// </summary>
        static void ReadChar(StreamReader s, char[] buffer)
        {
            if (s.Read(buffer, 0, 1) != 1)
            {
                throw new FormatException("Reached end of stream while reading a field");
            }
        }

        static public bool DeserializeString(StreamReader s, char containerEndChar, out string sOut)
        {
            char[] strPrefix = new char[1];
            sOut = "";
            StringBuilder str = new StringBuilder();
            ReadChar(s, strPrefix);
            if (strPrefix[0] == containerEndChar)
            {
                return false;
            }
            if (strPrefix[0] != '<')
            {
                throw new FormatException("string serialization does not start with '<'");
            }
            ReadChar(s, strPrefix);
            if (strPrefix[0] != '"')
            {
                throw new FormatException("string serialization does not start with \"<\"\"");
            }
            ReadChar(s, strPrefix);
            // There is no escaping, so the text ends at the first '"' and a value containing a
            // double quote cannot be read back; the derived serializers throw on such strings. For
            // example, <"ab"> yields "ab" and <""> yields the empty string.
            while (strPrefix[0] != '"')
            {
                str.Append(strPrefix[0]);
                ReadChar(s, strPrefix);
            }
            ReadChar(s, strPrefix);
            // The very next char after the closing quote must be '>'.
            if (strPrefix[0] != '>')
            {
                throw new FormatException("string serialization does not end with \"\">\"");
            }

            sOut = str.ToString();
            return true;
        }

        static public bool DeserializeBool(StreamReader s, char containerEndChar, out bool bOut)
        {
            bOut = false;
            int res;
            if (!DeserializeInt(s, containerEndChar, out res))
                return false;
            // Any nonzero number reads as true; only <0> gives false.
            bOut = res != 0;
            return true;
        }

        protected static long NextInt64(Random rnd)
        {
            // Fills all eight bytes at random and reinterprets them, so every long value,
            // negatives included, can come out.
            var buffer = new byte[sizeof(long)];
            rnd.NextBytes(buffer);
            return BitConverter.ToInt64(buffer, 0);
        }

        protected static ulong NextUInt64(Random rnd)
        {
            var buffer = new byte[sizeof(ulong)];
            rnd.NextBytes(buffer);
            return BitConverter.ToUInt64(buffer, 0);
        }

        protected static uint NextUInt32(Random rnd)
        {
            var buffer = new byte[sizeof(uint)];
            rnd.NextBytes(buffer);
            return BitConverter.ToUInt32(buffer, 0);
        }

        protected string RandomString(Random rnd)
        {
            // Random.Next excludes its upper bound, so length is 1 to 99.
            int length = rnd.Next(1, 100);
            var s = new StringBuilder();
            for (int j = 0; j < length; j++)
            {
                // 26 * NextDouble() stays below 26, so the code is 65 to 90, 'A' to 'Z'. Even
                // positions are lowered, giving strings like "aBcD". Only letters appear, so the
                // result passes the double-quote check in the derived serializers.
                char c = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * rnd.NextDouble() + 65)));
                if (j % 2 == 0) c = Char.ToLower(c);
                s.Append(c);
            }
            return s.ToString();
        }

        /// <summary>
        /// internal method for compact serialization of byte arrays
        /// uses helper as a buffer
        /// </summary>
        protected static void SerializeByteArray(StreamWriter s, byte[] Data)
        {
            // The buffer is no larger than the data needs. A 10-byte array gets 20 chars; a
            // 5000-byte array gets 6144 and is written as 3072 bytes, then 1928. An empty array
            // allocates a zero-length buffer and writes nothing.
            char[] Helper = new char[Math.Min(helperByteSize, Data.Length * 2)];
            int data_index = 0;
            while (data_index < Data.Length)
            {
                data_index += SerializeByteArray(s, Data, data_index, Helper);
            }
        }


        /// <summary>
        /// internal method for compact serialization of byte arrays
        /// uses helper as a buffer
        /// </summary>
        /// <param name="offsetInData">offset in data index for large byte arrays</param>
        /// <param name="Helper">char array for hexadecimal encoding of up to 3k bytes</param>
        protected static unsafe int SerializeByteArray(StreamWriter s, byte[] Data, int offsetInData, char[] Helper)
        {
            byte b;

            // Each chunk is bounded by the bytes left and by how many bytes fit at two chars each;
            // the return value lets the caller advance its offset.
            int bytesToProcess = Math.Min(Data.Length - offsetInData, Helper.Length / 2);

            fixed (char* pHelper = Helper)
            fixed (byte* pData = Data)
            {
                for (int i = 0; i < bytesToProcess; i++)
                {
                    // The high nibble comes first. For a nibble b the char code is 55 + b, plus -7
                    // when b < 10: b - 10 is negative, the arithmetic shift by 31 gives -1, and -1
                    // & -7 is -7. So b = 3 gives 51 '3' and b = 11 gives 66 'B', producing
                    // uppercase hex without branches.
                    b = (byte)(pData[offsetInData + i] >> 4);
                    *(pHelper + (i * 2)) = (char)(55 + b + (((b - 10) >> 31) & -7));
                    b = (byte)(pData[offsetInData + i] & 0xF);
                    *(pHelper + (i * 2) + 1) = (char)(55 + b + (((b - 10) >> 31) & -7));
                }
            }
            // Only the filled part of the buffer is written, with no delimiters around the hex, so
            // the reader must already hold an array of the right length.
            s.Write(Helper, 0, bytesToProcess * 2);
            return bytesToProcess;
        }

        /// <summary>
        /// internal method for compact deserialization of byte arrays
        /// uses helper as a buffer
        /// </summary>
        protected static void DeserializeToByteArray(StreamReader s, byte[] Data)
        {
            char[] Helper = new char[Math.Min(helperByteSize, Data.Length * 2)];
            int data_index = 0;
            while (data_index < Data.Length)
            {
                data_index += DeserializeToByteArray(s, Data, data_index, Helper);
            }
        }

        /// <summary>
        /// internal method for compact deserialization of byte arrays
        /// uses helper as a buffer
        /// </summary>
        protected static unsafe int DeserializeToByteArray(StreamReader s, byte[] Data, int offsetInData, char[] Helper)
        {
            int bytesToDecode = Math.Min(Data.Length - offsetInData, Helper.Length / 2);
            fixed (char* pHelper = Helper)
            fixed (byte* pData = Data)
            {
                // ReadBlock keeps reading until the count is met or the stream ends, so a short
                // result means truncated input and is rejected.
                if (s.ReadBlock(Helper, 0, 2 * bytesToDecode) != 2 * bytesToDecode)
                {
                    throw new FormatException("Reached end of stream while reading a byte array");
                }
                for (int i = 0; i < bytesToDecode; i++)
                {
                    // Each char becomes its value from its low four bits, plus 9 when bit 0x40 is
                    // set, as it is in letters. '7' (0x37) gives 7, while 'B' (0x42) and 'b'
                    // (0x62) both give 2 + 9 = 11, so either case decodes.
                    int curr = pHelper[i * 2];
                    int next = *(pHelper + ((i * 2) + 1));
                    // ASCII math, a=97 A=65 
                    curr = (curr & 15) + (((curr & 0x40) >> 6) * 9);
                    next = (next & 15) + (((next & 0x40) >> 6) * 9);

                    // For example, chars '7' and 'B' give (7 << 4) | 11 = 0x7B.
                    pData[offsetInData + i] = (byte)((curr << 4) | next);
                }
            }
            return bytesToDecode;
        }

        /// <summary>
        /// The derived types shown implement these four members, and their Equals methods are built
        /// on CompareTo.
        /// </summary>
        public abstract void Serialize(StreamWriter s);
        public abstract void Deserialize(StreamReader s);
        public abstract int CompareTo(object o);
        public abstract void SetRandom(Random rand);
    }
}
