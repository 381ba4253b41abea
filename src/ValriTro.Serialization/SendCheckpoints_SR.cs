/*
 * Holds a map of 64-bit keys to 64-bit values, plus a signed Context and an unsigned RoundtripMs,
 * and turns it into and back from a hex text form using the BaseSerializable helpers. Serialize
 * writes the map entries in dictionary enumeration order, so two equal objects can produce
 * different text. Deserialize reads the fields back in that same order and needs an empty map to
 * start. CompareTo, Equals and GetHashCode work only on content, so insertion order never changes
 * their result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Message mapping volume keys to checkpoint values, plus a Context and a round-trip time in
    /// milliseconds. Wire form is '&lt;' then '{' entries '}' then
    /// "&lt;Context&gt;&lt;RoundtripMs&gt;" then '&gt;', all in hex.
    /// </summary>
    public class SendCheckpoints_SR : BaseSerializable
    {
        /// <summary>
        /// Holds whatever dictionary the constructor was given. A null map makes Serialize,
        /// Deserialize, CompareTo and GetHashCode throw.
        /// </summary>
        public Dictionary<ulong, ulong> VolToCheckpointDict { get; protected set; }
        public Int64 Context { get; protected set; }
        public UInt32 RoundtripMs { get; protected set; }

        public SendCheckpoints_SR()
        {
            VolToCheckpointDict = new Dictionary<ulong, ulong>();
            Context = 0;
            RoundtripMs = 0;
        }

        public SendCheckpoints_SR(
                Dictionary<ulong, ulong> volToCheckpointDict,
                Int64 context,
                UInt32 roundtripMs)
        {
            // The caller's dictionary is kept without a copy, so later changes by the caller show
            // through in this object.
            VolToCheckpointDict = volToCheckpointDict;
            Context = context;
            RoundtripMs = roundtripMs;


        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("{");
            foreach (KeyValuePair<ulong, ulong> e in VolToCheckpointDict)
            {
                // Keys and values are uppercase hex with no padding, so key 26 and value 255 write
                // "<1A><FF>".
                s.Write(string.Format("<{0:X}>", e.Key));
                s.Write(string.Format("<{0:X}>", e.Value));
            }
            s.Write("}");

            // A negative Context is written as its 16-digit two's-complement hex, so -1 writes
            // "<FFFFFFFFFFFFFFFF>".
            s.Write(string.Format("<{0:X}>", Context));
            // Example: RoundtripMs 1000 writes "<3E8>".
            s.Write(string.Format("<{0:X}>", RoundtripMs));
            s.Write(">");
        }

        /// <summary>
        /// Same framing rules as the other messages. Returns false on containerEndChar. The map
        /// must be empty on entry, and a repeated key keeps its last value.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            // Only cbuf[0] is used. Each Read takes one character and nothing is peeked, so the
            // format allows no whitespace between tokens.
            char[] cbuf = new char[2];
            s.Read(cbuf, 0, 1);
            if (cbuf[0] == containerEndChar)
            {
                return false;
            }
            if (cbuf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }
            // This check runs after the '<' has been consumed, so the stream has already moved on
            // when it throws.
            if (VolToCheckpointDict.Count > 0)
                throw new System.FormatException("VolToCheckpointDict is not empty");

            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '{')
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;
                ulong a0 = 0;
                // A false result means the '}' end marker was read and the map group is over. A
                // key with no value after it throws below instead of adding a partial entry.
                res = DeserializeUlong(s, '}', out a0);
                if (!res)
                {
                    break;
                }
                ulong a1 = 0;
                res = DeserializeUlong(s, '}', out a1);
                if (res)
                {
                    VolToCheckpointDict[a0] = a1;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            Int64 c2 = 0;
            // The return values of DeserializeLong and DeserializeUint are not checked here.
            // Whatever these helpers leave in their out value is stored.
            DeserializeLong(s, '*', out c2);
            Context = c2;

            UInt32 d3 = 0;
            DeserializeUint(s, '*', out d3);
            RoundtripMs = d3;
            // After the two scalar fields, the next character must be the closing '>'. Anything
            // else throws FormatException.
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            // '*' is passed as the end marker, so a top-level message that starts with '*' counts
            // as a failure and throws.
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by map count, then sorted pairs, then Context, then RoundtripMs.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 res;
            SendCheckpoints_SR p1 = (SendCheckpoints_SR)o;
            // Subtracting the counts cannot overflow because both are non-negative. Checking
            // counts first means the loop below always walks two sequences of equal length.
            if (VolToCheckpointDict.Count != p1.VolToCheckpointDict.Count) return VolToCheckpointDict.Count - p1.VolToCheckpointDict.Count;
            // Sorted copies make the result independent of insertion order. Example: {1:5} against
            // {2:0} compares key 1 with key 2 and returns a negative value before any value is
            // looked at.
            SortedDictionary<ulong, ulong> sortedDict1 = new SortedDictionary<ulong, ulong>(VolToCheckpointDict);
            SortedDictionary<ulong, ulong> sortedDict2 = new SortedDictionary<ulong, ulong>(p1.VolToCheckpointDict);
            IEnumerator<KeyValuePair<ulong, ulong>> enumerator1 = sortedDict1.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, ulong>> enumerator2 = sortedDict2.GetEnumerator();
            while (enumerator1.MoveNext() && enumerator2.MoveNext())
            {
                KeyValuePair<ulong, ulong> pair1 = enumerator1.Current;
                KeyValuePair<ulong, ulong> pair2 = enumerator2.Current;

                res = pair1.Key.CompareTo(pair2.Key);
                if (res != 0) return res;
                res = pair1.Value.CompareTo(pair2.Value);
                if (res != 0) return res;
            }
            ;
            res = Context.CompareTo(p1.Context);
            if (res != 0) return res;
            res = RoundtripMs.CompareTo(p1.RoundtripMs);
            if (res != 0) return res;
            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            // The GetType check keeps the cast in CompareTo from throwing InvalidCastException
            // when obj is another type.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            Int32 hc = 0;
            // Adding the XOR of each pair gives the same sum in any enumeration order, so two
            // objects that are Equals also return the same hash.
            foreach (KeyValuePair<ulong, ulong> pair in VolToCheckpointDict) hc += pair.Key.GetHashCode() ^ pair.Value.GetHashCode();
            hc += Context.GetHashCode();
            hc += RoundtripMs.GetHashCode();
            return hc;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            sb.Append("VolToCheckpointDict=");
            sb.Append("{");
            foreach (KeyValuePair<ulong, ulong> pair in VolToCheckpointDict)
            {
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append("Context=");
            sb.Append(Context.ToString());
            sb.Append(" ");
            sb.Append("RoundtripMs=");
            sb.Append(RoundtripMs.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Up to 999 random map entries, with duplicate keys overwriting. Existing entries are not
        /// cleared first.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // The upper bound of Next is exclusive, so dictLen lies between 0 and 999.
            Int32 dictLen = rand.Next(0, 1000);
            for (Int32 i = 0; i < dictLen; i++)
            {
                ulong key = new ulong();
                key = NextUInt64(rand);
                ulong value = new ulong();
                value = NextUInt64(rand);
                VolToCheckpointDict[key] = value;
            }
            Context = NextInt64(rand);
            RoundtripMs = NextUInt32(rand);
        }

    };
}
