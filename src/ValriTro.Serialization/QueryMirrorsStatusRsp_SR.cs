/*
 * Holds a map from 64-bit keys to MirrorStatus_SR values and turns it into, and back from, a
 * nested text form of angle-bracketed hex numbers. Serialize writes a null flag, then each key
 * followed by that value's own serialization inside braces. The bool Deserialize reads the same
 * layout back and returns false when it meets the enclosing container's end character instead of
 * an object. CompareTo defines ordering; Equals and the parameterless Deserialize are thin
 * wrappers over CompareTo and the bool Deserialize. SetRandom fills the map with generated
 * content.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryMirrorsStatusRsp_SR : BaseSerializable
    {
        /// <summary>
        /// Null and empty are separate states: a null map serializes as "&lt;&lt;0&gt;&gt;", while
        /// an empty one serializes as "&lt;&lt;1&gt;{}&gt;", and CompareTo ranks them differently.
        /// </summary>
        public Dictionary<ulong, MirrorStatus_SR> StatusMap { get; protected set; }

        public QueryMirrorsStatusRsp_SR()
        {
            this.StatusMap = null;
        }

        public QueryMirrorsStatusRsp_SR(Dictionary<ulong, MirrorStatus_SR> statusMap)
        {
            this.StatusMap = statusMap;
        }

        /// <summary>
        /// A map holding only key 26 comes out as "&lt;&lt;1&gt;{&lt;1A&gt;" then the value's text,
        /// then "}&gt;". Entries follow the dictionary's enumeration order, which is not sorted by
        /// key.
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write('<');
            int notnull = this.StatusMap == null ? 0 : 1;
            s.Write(string.Format("<{0:X}>", notnull));
            if (notnull != 0)
            {
                s.Write('{');
                foreach (var m in this.StatusMap)
                {
                    s.Write(string.Format("<{0:X}>", m.Key));
                    (m.Value).Serialize(s);
                }
                s.Write('}');
            }
            s.Write('>');
        }

        /// <summary>
        /// Reading only one character before returning false lets a caller that is looping over a
        /// list or dictionary of these objects stop at its closing character. Otherwise the method
        /// reads the flag, the entries up to '}', and the final '&gt;', and throws FormatException
        /// on a wrong delimiter.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // The return count of Read is not checked, so on an empty stream c[0] stays '\0' from
            // the fresh buffer and fails the '<' test unless containerEndChar is '\0'.
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }
            if (c[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            int notnull;
            // Any nonzero flag means a map follows, not only 1. On a zero flag StatusMap is not
            // assigned, so a reused instance keeps whatever map it already had.
            BaseSerializable.DeserializeInt(s, '*', out notnull);
            if (notnull != 0)
            {
                this.StatusMap = new Dictionary<ulong, MirrorStatus_SR>();
                if (this.StatusMap.Count > 0) throw new System.FormatException("StatusMap is not empty");
                s.Read(c, 0, 1);
                if (c[0] != '{') throw new System.FormatException("Dictionary serialization does not start with '}'");
                while (true)
                {
                    ulong key_0 = 0;
                    // Passing '}' makes a false result mean the dictionary has ended, so the loop
                    // exits and the closing '>' is read next.
                    bool hasMore = BaseSerializable.DeserializeUlong(s, '}', out key_0);
                    if (!hasMore)
                    {
                        break;
                    }
                    MirrorStatus_SR v_1 = new MirrorStatus_SR();
                    // Every key must be followed by a value. If the value reader hits '}' instead,
                    // the entry is incomplete and a plain Exception, not a FormatException, is
                    // thrown.
                    hasMore = v_1.Deserialize(s, '}');
                    if (hasMore)
                    {
                        // Indexer assignment lets a key repeated in the input replace the earlier
                        // value instead of throwing.
                        this.StatusMap[key_0] = v_1;
                    }
                    else
                    {
                        throw new System.Exception("Unexpected dictionary value format");
                    }
                }
            }

            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(System.IO.StreamReader s)
        {
            bool hasMore = this.Deserialize(s, '*');
            if (!hasMore)
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by nullness first, then by entry count, then pair by pair in ascending key order.
        /// A non-null map sorts before a null one because false.CompareTo(true) is -1, and two null
        /// maps compare equal. A null o gives a NullReferenceException, and another type gives an
        /// InvalidCastException.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compareResult;

            var other = (QueryMirrorsStatusRsp_SR)(o);

            bool hNull = (this.StatusMap == null);
            bool oNull = (other.StatusMap == null);
            int notNullCmp = hNull.CompareTo(oNull);
            if (notNullCmp != 0) return notNullCmp;
            if (hNull) return 0;

            if (this.StatusMap.Count != other.StatusMap.Count)
            {
                // The count difference is returned as is: 3 entries against 5 gives -2. Counts are
                // non-negative ints, so this cannot overflow.
                return this.StatusMap.Count - other.StatusMap.Count;
            }
            // Sorted copies make the result independent of how each dictionary enumerates. Because
            // the counts are equal here, both enumerators run out together.
            var ha = new SortedDictionary<ulong, MirrorStatus_SR>(this.StatusMap);
            var oa = new SortedDictionary<ulong, MirrorStatus_SR>(other.StatusMap);
            var eh = ha.GetEnumerator();
            var eo = oa.GetEnumerator();
            while (eh.MoveNext() && eo.MoveNext())
            {
                var th = eh.Current;
                var to = eo.Current;
                compareResult = th.Key.CompareTo(to.Key);
                if (compareResult != 0) return compareResult;
                compareResult = th.Value.CompareTo(to.Value);
                if (compareResult != 0) return compareResult;
            }
            return 0;
        }

        /// <summary>
        /// An exact runtime-type match is required, so a derived instance never equals a base one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            int a = 0;
            // The hash is built from the map's count and keys, summed so that insertion order does
            // not matter. A null map hashes to 0.
            if (StatusMap != null)
            {
                a = StatusMap.Count;
                foreach (var k in StatusMap.Keys)
                {
                    // Values play no part, so maps differing only in their values share a hash.
                    // This still agrees with Equals, which needs equal counts and key sets.
                    a = unchecked(a + k.GetHashCode());
                }
            }

            return a;
        }

        /// <summary>
        /// Produces "&lt;StatusMap=NA &gt;" for null, and otherwise "&lt;StatusMap={" plus
        /// "key=&gt;value " per entry, then "} &gt;". Values use their own ToString.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append('<');
            sb.Append("StatusMap=");
            if (this.StatusMap == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append('{');
                foreach (var m in this.StatusMap)
                {
                    sb.Append(m.Key + "=>");
                    sb.Append(m.Value + " ");
                }
                sb.Append('}');
            }
            sb.Append(" ");
            sb.Append('>');
            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            // The parity of a draw in [0, Int32.MaxValue) picks null or a map with roughly even
            // odds.
            bool notnull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (notnull)
            {
                this.StatusMap = new Dictionary<ulong, MirrorStatus_SR>();
                // At most 999 insertions are made. Colliding random keys overwrite each other, so
                // the final count can fall below numDictInst.
                int numDictInst = rand.Next(0, 1000);
                for (int i1 = 0; i1 < numDictInst; i1++)
                {
                    ulong key_0 = 0;
                    key_0 = NextUInt64(rand);
                    MirrorStatus_SR value_1 = new MirrorStatus_SR();
                    value_1.SetRandom(rand);
                    this.StatusMap[key_0] = value_1;
                }
            }
            else
            {
                this.StatusMap = null;
            }
        }

    }
}
