/*
 * Carries a map from 64-bit keys to MirrorStatusV3_SR values with the same wire layout, ordering
 * and random-fill behaviour as QueryMirrorsStatusRsp_SR. Only the value type differs. Serialize
 * emits a hex null flag and then brace-enclosed key/value pairs. The bool Deserialize consumes
 * exactly that text and signals a parent container's end by returning false. Equals rests on
 * CompareTo, so hashing is kept consistent with that ordering.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryMirrorsStatusV3Rsp_SR : BaseSerializable
    {
        /// <summary>
        /// A null map and an empty map are different here: they serialize as "&lt;&lt;0&gt;&gt;"
        /// and "&lt;&lt;1&gt;{}&gt;" respectively and do not compare equal.
        /// </summary>
        public Dictionary<ulong, MirrorStatusV3_SR> StatusMap { get; protected set; }

        public QueryMirrorsStatusV3Rsp_SR()
        {
            this.StatusMap = null;
        }

        public QueryMirrorsStatusV3Rsp_SR(Dictionary<ulong, MirrorStatusV3_SR> statusMap)
        {
            this.StatusMap = statusMap;
        }

        /// <summary>
        /// Keys go out as uppercase hex without padding, so key 4095 becomes "&lt;FFF&gt;", and
        /// each is followed immediately by the value's serialization. Output order is whatever the
        /// dictionary enumerates.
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
        /// A false result means the very first character was containerEndChar and nothing else was
        /// consumed. This is how the dictionary loop in a parent object finds its end.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // Read's return value is ignored. At end of stream the buffer keeps '\0', which then
            // fails the '<' check.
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
            // Only zero counts as null. For a zero flag the property is left untouched rather than
            // set to null.
            BaseSerializable.DeserializeInt(s, '*', out notnull);
            if (notnull != 0)
            {
                this.StatusMap = new Dictionary<ulong, MirrorStatusV3_SR>();
                if (this.StatusMap.Count > 0) throw new System.FormatException("StatusMap is not empty");
                s.Read(c, 0, 1);
                if (c[0] != '{') throw new System.FormatException("Dictionary serialization does not start with '}'");
                while (true)
                {
                    ulong key_0 = 0;
                    // A false return here means the '}' closing the dictionary was reached where
                    // the next key would be, which ends the loop normally.
                    bool hasMore = BaseSerializable.DeserializeUlong(s, '}', out key_0);
                    if (!hasMore)
                    {
                        break;
                    }
                    MirrorStatusV3_SR v_1 = new MirrorStatusV3_SR();
                    // After a key has been read, hitting '}' is an error, because a key without a
                    // value cannot be stored.
                    hasMore = v_1.Deserialize(s, '}');
                    if (hasMore)
                    {
                        // Duplicate keys in the text are accepted, and the last value read wins.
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
        /// Sorts non-null before null, smaller maps before larger ones, and then compares pairs in
        /// ascending key order, key before value. Value ordering comes from
        /// MirrorStatusV3_SR.CompareTo. Casting o throws InvalidCastException for another type, and
        /// a null o fails on the StatusMap access.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compareResult;

            var other = (QueryMirrorsStatusV3Rsp_SR)(o);

            bool hNull = (this.StatusMap == null);
            bool oNull = (other.StatusMap == null);
            int notNullCmp = hNull.CompareTo(oNull);
            if (notNullCmp != 0) return notNullCmp;
            if (hNull) return 0;

            if (this.StatusMap.Count != other.StatusMap.Count)
            {
                // For example, 1 entry against 4 returns -3. The sign is what matters to callers
                // of CompareTo.
                return this.StatusMap.Count - other.StatusMap.Count;
            }
            // Copying into sorted dictionaries lets two maps with the same contents compare equal
            // whatever their internal order is.
            var ha = new SortedDictionary<ulong, MirrorStatusV3_SR>(this.StatusMap);
            var oa = new SortedDictionary<ulong, MirrorStatusV3_SR>(other.StatusMap);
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
        /// Returns false for null or any other runtime type, subclasses included, before delegating
        /// to CompareTo.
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
            // The hash comes from the map's keys, independent of enumeration order. A null map
            // hashes to 0.
            if (StatusMap != null)
            {
                unchecked
                {
                    a += StatusMap.Count;
                    foreach (var m in StatusMap)
                    {
                        // Keys are summed, so the result is independent of order. Equal objects
                        // share the same count and key set, so they always produce the same hash.
                        a += m.Key.GetHashCode();
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// A null map prints as "NA". Otherwise each entry appears as "key=&gt;value " in
        /// enumeration order, with keys in decimal.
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
            // Roughly half of the calls produce a null map.
            bool notnull = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (notnull)
            {
                this.StatusMap = new Dictionary<ulong, MirrorStatusV3_SR>();
                // Between 0 and 999 entries are attempted. Repeated random keys overwrite earlier
                // ones.
                int numDictInst = rand.Next(0, 1000);
                for (int i1 = 0; i1 < numDictInst; i1++)
                {
                    ulong key_0 = 0;
                    key_0 = NextUInt64(rand);
                    MirrorStatusV3_SR value_1 = new MirrorStatusV3_SR();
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
