using System;
using System.Text;
//EVERYTHING THAT WRITTEN BELOW WILL BE DELETED ON THE IDL MUTATION
//!!DO NOT USE SPESIFIC FEATURES OF IQ VERSION OF C#!!
//YOU ARE ALLOWED TO WRITE ONLY THE LANGUGE FEATURES THAT ARE LISTED IN THE LANGUAGE SPEC
//FOR EXAMPLES: https://msdn.microsoft.com/en-us/library/6tfz413e.aspx, https://msdn.microsoft.com/en-us/library/6308ey8z.aspx
//IN ADDITION YOU ARE ALLOWED TO WRITE using, usings MUST BE LAYING IN THIS SECTION,NOT BELLOW
//EVERYTHING THAT WRITTEN BELOW WILL BE DELETED ON THE IDL MUTATION
using System.IO;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Base for the message types. Serialize and Deserialize must read and write the fields in the
    /// same order, because the text format has no field names and fields are matched by position
    /// only.
    /// </summary>
    public abstract class BaseSerializable : IComparable
    {
        public abstract void Serialize(StreamWriter s);

        public abstract void Deserialize(StreamReader s);
        public abstract int CompareTo(object o);
        public abstract override bool Equals(Object obj);
        public abstract override int GetHashCode();
        public abstract override string ToString();
        public abstract void SetRandom(Random rand);

        #region Helpers

        /// <summary>
        /// Builds a test string of 0 to 254 characters. Each character is drawn from 27 entries, so
        /// a result can contain '\0' as well as lowercase letters. It never contains a double
        /// quote, which keeps the output acceptable to the string serializer.
        /// </summary>
        public static string RandomString(Random rand)
        {
            int length = rand.Next(0, 255);

            StringBuilder randString = new StringBuilder();
            char[] alphabet = { '\0','a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };

            for (int i = 0; i < length; ++i)
            {
                // The upper bound of Random.Next is exclusive, so 27 covers every index of the
                // alphabet array, from 0 to 26.
                randString.Append(alphabet[rand.Next(0, 27)]);
            }

            return randString.ToString();
        }

        /// <summary>
        /// Returns a value in [0, max). A max of 0 has no valid result.
        /// </summary>
        public static UInt64 NextUInt64(Random rand, UInt64 max)
        {
            // Small bounds take the int path, where Random.Next already excludes max. For example,
            // max = 10 yields 0 to 9.
            if (max <= int.MaxValue)
            {
                return (UInt64)rand.Next(0, (int)max);
            }

            byte[] bytes = new byte[8];
            rand.NextBytes(bytes);
            // For bounds above int.MaxValue, eight random bytes are reduced modulo max. For
            // example, max = 5,000,000,000 yields 0 to 4,999,999,999.
            return (UInt64)(BitConverter.ToUInt64(bytes, 0) % max);
        }

        /// <summary>
        /// Covers the whole UInt64 range, 0 to ulong.MaxValue, and is built from eight random
        /// bytes.
        /// </summary>
        public static UInt64 NextUInt64(Random rand)
        {
            byte[] buffer = new byte[8];
            rand.NextBytes(buffer);
            return (UInt64)BitConverter.ToUInt64(buffer, 0);
        }

        /// <summary>
        /// This function will deserialize the object from the stream that has been serialized with Caputs::IvszUtils::Serialize
        /// </summary>
        /// <param name="s">stream to deserialize from</param>
        /// <param name="numberEndChar">end character (NOT end character of the whole object!)</param>
        /// <param name="n">residual parameter containing the deserialized object</param>
        protected static void DeserializeInt(StreamReader s, char numberEndChar, out int n)
        {
            // Holds up to 11 characters. The first slot first receives '<' and is then overwritten
            // by the first hex digit.
            char[] c = new char[11];
            int charCount = 0;
            n = 0;

            // A single leading character chooses the outcome. If it is the end character, the
            // field is absent and n stays 0. If it is '<', a value follows. Anything else is a
            // format error.
            if (s.Read(c, 0, 1) != 1)
            {
                throw new System.FormatException(string.Format("Reached end of stream while reading an int"));
            }

            if (c[0] == numberEndChar)
            {
                return;
            }

            if (c[0] != '<')
            {
                throw new System.FormatException(string.Format("int must start with <"));
            }

            while (true)
            {
                // Hex digits are stored from index 0 onward. The closing '>' lands at charCount
                // and is cut off by the Substring below.
                if (s.Read(c, charCount, 1) != 1)
                {
                    throw new System.FormatException(string.Format("Reached end of stream while reading an int"));
                }

                if (c[charCount] == '>')
                {
                    break;
                }

                ++charCount;
            }
            string strVal = String.Concat(c);
            strVal = strVal.Substring(0, charCount);
            // Parses base 16, so "<1F>" gives 31. Serialize writes a negative int as its 32-bit
            // two's complement, for example -1 as FFFFFFFF, and Convert.ToInt32 with base 16 turns
            // that back into -1.
            n = Convert.ToInt32(strVal, 16);
            return;
        }

        /// <summary>
        /// This function will deserialize the object from the stream that has been serialized with Caputs::IvszUtils::Serialize
        /// </summary>
        /// <param name="s">stream to deserialize from</param>
        /// <param name="numberEndChar">end character (NOT end character of the whole object!)</param>
        /// <param name="n">residual parameter containing the deserialized object</param>
        protected static bool DeserializeUlong(StreamReader s, char numberEndChar, out ulong n)
        {
            // Same scheme as DeserializeInt, with a larger buffer for 64-bit values. A UInt64
            // needs at most 16 hex digits.
            char[] c = new char[30];
            int charCount = 0;
            n = 0;

            if (s.Read(c, 0, 1) != 1)
            {
                throw new System.FormatException(string.Format("Reached end of stream while reading an unsigned long"));
            }

            // Returns false when the end character comes first. List readers pass ']' and use this
            // result to stop their loop. Record readers pass '*' and ignore the result.
            if (c[0] == numberEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new System.FormatException(string.Format("unsigned long must start with <"));
            }

            while (true)
            {
                if (s.Read(c, charCount, 1) != 1)
                {
                    throw new System.FormatException(string.Format("Reached end of stream while reading an unsigned long"));
                }

                if (c[charCount] == '>')
                {
                    break;
                }

                ++charCount;
            }

            string strVal = String.Concat(c);
            strVal = strVal.Substring(0, charCount);
            // For example, "<FFFFFFFFFFFFFFFF>" gives ulong.MaxValue.
            n = Convert.ToUInt64(strVal, 16);
            return true;
        }

        /// <summary>
        /// This function will deserialize the object from the stream that has been serialized with BaseSerializable::Caputs::Store_String
        /// </summary>
        /// <param name="s">stream to deserialize from</param>
        /// <param name="dataEndChar">end character (NOT end character of the whole object!)</param>
        /// <param name="str">residual parameter containing the deserialized object</param>
        protected static bool DeserializeString(StreamReader s, char stringEndChar, out String str)
        {
            // Reads the form <"text">. The text runs to the first double quote, so a string
            // containing '"' cannot be read back. Serialize refuses such strings for this reason.
            char[] c = new char[2];
            int ret = 0;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            ret = s.Read(c, 0, 1);

            if (ret < 1)
            {
                throw new System.FormatException(string.Format("Reached end of stream while reading a string"));
            }

            // The end character in place of '<' means no entry. It gives an empty string and
            // false, which is how the map reader detects its closing '}'.
            if (c[0] == stringEndChar)
            {
                str = "";
                return false;
            }
            else if (c[0] == '<')
            {

                ret = s.Read(c, 0, 1);

                if (ret < 1)
                {
                    throw new System.FormatException(string.Format("Reached end of stream while reading a string"));
                }

                if (c[0] != '\"')
                {
                    throw new System.FormatException(string.Format("string in inner buffer must start with \""));
                }

                while (true)
                {
                    ret = s.Read(c, 0, 1);

                    if (ret < 1)
                    {
                        throw new System.FormatException(string.Format("Reached end of stream while reading a string"));
                    }

                    // The first quote closes the text. The next character must be '>', otherwise
                    // the input is rejected.
                    if (c[0] == '\"')
                    {
                        ret = s.Read(c, 0, 1);
                        if (ret < 1 || c[0] != '>')
                        {
                            throw new System.FormatException(string.Format("string in outer buffer must end with >"));
                        }
                        str = sb.ToString();
                        return true;
                    }

                    // Characters other than '"' are copied as they are. No escaping exists in this
                    // format, so '<', '>' and '*' may appear inside the text.
                    sb.Append(c[0]);

                }
            }

            throw new System.FormatException(string.Format("string in outer buffer must start with <"));
        }



        /// <summary>
        /// This function will deserialize the object from the stream that has been serialized with Caputs::IvszUtils::Serialize
        /// </summary>
        /// <param name="s">stream to deserialize from</param>
        /// <param name="numberEndChar">end character (NOT end character of the whole object!)</param>
        /// <param name="n">residual parameter containing the deserialized object</param>
        protected static void DeserializeEnum<T>(StreamReader s, char numberEndChar, out T value)
        {
            // Reads the enum as a hex int. The value is boxed and then unboxed to T, and unboxing
            // an int to an enum type succeeds only when that enum's underlying type is int.
            int valAsInt;
            DeserializeInt(s, numberEndChar, out valAsInt);

            value = (T)(object)(valAsInt);

            return;
        }
        #endregion
    }
}
