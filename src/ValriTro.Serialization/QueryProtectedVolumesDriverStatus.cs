/*
 * Defines a per-volume status record, a request that lists volume identifiers, and a response that
 * maps each identifier to its status. All three use one bracketed text form: each object is
 * wrapped in '<' and '>', and each integer is written as '<HEX>'. The list is written inside '['
 * and ']', and the map inside '{' and '}', with each key followed by a nested
 * ProtectedVolumeDriverStatus_SR serialization. Deserializing a collection requires it to start
 * empty and reads entries until the element reader reports the closing bracket. Ordering compares
 * collection sizes first, then elements, with map entries paired by ascending key.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Two 64-bit counters kept as raw ulong values. It is the value type of the response
    /// dictionary below, which parses it with '}' as its end character, so a '}' where a value
    /// should begin gives false rather than an exception.
    /// </summary>
    public class ProtectedVolumeDriverStatus_SR : BaseSerializable
    {
        public ulong IoCount { get; protected set; }
        public ulong CreationTime { get; protected set; }

        public ProtectedVolumeDriverStatus_SR()
        {
            IoCount = 0;
            CreationTime = 0;
        }

        public ProtectedVolumeDriverStatus_SR(ulong ioCount, ulong creationTime)
        {
            IoCount = ioCount;
            CreationTime = creationTime;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            // IoCount 16 and CreationTime 1 serialize as <<10><1>>.
            s.Write(string.Format("<{0:X}>", IoCount));

            s.Write(string.Format("<{0:X}>", CreationTime));

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            s.Read(tmpChars, 0, 1);

            // containerEndChar comes from the caller: '*' from the parameterless Deserialize, or
            // '}' when this is read as a dictionary value.
            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            ulong tmpIoCount = 0;
            DeserializeUlong(s, '*', out tmpIoCount);
            IoCount = tmpIoCount;

            ulong tmpCreationTime = 0;
            DeserializeUlong(s, '*', out tmpCreationTime);
            CreationTime = tmpCreationTime;

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            ProtectedVolumeDriverStatus_SR other = (ProtectedVolumeDriverStatus_SR)o;


            // IoCount decides first; CreationTime matters only when the IoCount values are equal.
            ret = IoCount.CompareTo(other.IoCount);
            if (ret != 0)
                return ret;

            ret = CreationTime.CompareTo(other.CreationTime);
            if (ret != 0)
                return ret;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += IoCount.GetHashCode();
            result += CreationTime.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("IoCount=");
            sb.Append(IoCount.ToString());
            sb.Append(" ");

            sb.Append("CreationTime=");
            sb.Append(CreationTime.ToString());
            sb.Append(" ");


            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            IoCount = NextUInt64(rand);
            CreationTime = NextUInt64(rand);

        }
    }

    /// <summary>
    /// A request holding an ordered list of volume identifiers. Order and duplicates are kept
    /// through serialization, and both count in comparison.
    /// </summary>
    public class QueryProtectedVolumesDriverStatus_SR : BaseSerializable
    {
        public List<ulong> ProtectedVolumeIdentifiers { get; protected set; }

        public QueryProtectedVolumesDriverStatus_SR()
        {
            ProtectedVolumeIdentifiers = new List<ulong>();
        }

        public QueryProtectedVolumesDriverStatus_SR(List<ulong> protectedVolumeIdentifiers)
        {
            // The list is stored by reference, so Deserialize and SetRandom add to the caller's
            // own list.
            ProtectedVolumeIdentifiers = protectedVolumeIdentifiers;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            // Identifiers 1 and 26 give <[<1><1A>]>, and an empty list gives <[]>.
            s.Write("[");
            for (int i = 0; i < ProtectedVolumeIdentifiers.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", ProtectedVolumeIdentifiers[i]));
            }
            s.Write("]");

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Parsing appends to the list, so a non-empty list is refused rather than mixed with
            // the parsed entries. A second Deserialize on the same instance therefore throws.
            if (ProtectedVolumeIdentifiers.Count > 0)
                throw new System.FormatException("ProtectedVolumeIdentifiers is not empty");

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '[') // List serialization does not start with '['
            {
                throw new System.FormatException("List serialization does not start with '['");
            }

            for (; ; )
            {
                ulong value = 0;
                // DeserializeUlong is given ']' as its end character. Its first false return ends
                // the list, and the next character read must then be '>'.
                bool res = DeserializeUlong(s, ']', out value);

                if (res)
                {
                    ProtectedVolumeIdentifiers.Add(value);
                }
                else
                {
                    break;
                }
            }

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            QueryProtectedVolumesDriverStatus_SR other = (QueryProtectedVolumesDriverStatus_SR)o;


            if (ProtectedVolumeIdentifiers.Count != other.ProtectedVolumeIdentifiers.Count)
            {
                // A shorter list sorts first, by the difference in counts; 3 identifiers against 5
                // returns -2. Only lists of equal length are compared element by element.
                return ProtectedVolumeIdentifiers.Count - other.ProtectedVolumeIdentifiers.Count;
            }

            for (int i = 0; i < ProtectedVolumeIdentifiers.Count; i++)
            {


                ret = ProtectedVolumeIdentifiers[i].CompareTo(other.ProtectedVolumeIdentifiers[i]);
                if (ret != 0)
                    return ret;
            }


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            // Hashes the list contents, so equal messages with separate lists hash alike.
            foreach (ulong id in ProtectedVolumeIdentifiers)
            {
                // Position matters: [a, b] hashes to h(a)*31 + h(b), while [b, a] hashes to
                // h(b)*31 + h(a). unchecked lets the value wrap instead of throwing under checked
                // arithmetic.
                result = unchecked(result * 31 + id.GetHashCode());
            }

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("ProtectedVolumeIdentifiers=");
            sb.Append("[");
            for (int i = 0; i < ProtectedVolumeIdentifiers.Count; i++)
            {
                // ToString writes each identifier in decimal, not the hex used by Serialize,
                // followed by a space, so [1, 26] prints as <ProtectedVolumeIdentifiers=[1 26 ] >.
                sb.Append(ProtectedVolumeIdentifiers[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");


            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            // c is drawn once, in the range 0 to 999, and that many identifiers are appended to
            // whatever the list already holds.
            for (int i = 0, c = rand.Next(0, 1000); i < c; i++)
            {
                ulong temp = 0;

                temp = NextUInt64(rand);

                ProtectedVolumeIdentifiers.Add(temp);
            }
        }
    }

    /// <summary>
    /// A response that maps each volume identifier to a ProtectedVolumeDriverStatus_SR. The
    /// Dictionary keeps keys unique, so duplicate keys in the input collapse to one entry.
    /// </summary>
    public class QueryProtectedVolumesDriverStatusRsp_SR : BaseSerializable
    {
        public Dictionary<ulong, ProtectedVolumeDriverStatus_SR> ProtectedVolumesDriverStatus { get; protected set; }

        public QueryProtectedVolumesDriverStatusRsp_SR()
        {
            ProtectedVolumesDriverStatus = new Dictionary<ulong, ProtectedVolumeDriverStatus_SR>();
        }

        public QueryProtectedVolumesDriverStatusRsp_SR(Dictionary<ulong, ProtectedVolumeDriverStatus_SR> protectedVolumesDriverStatus)
        {
            ProtectedVolumesDriverStatus = protectedVolumesDriverStatus;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            s.Write("{");
            // Entries follow Dictionary enumeration order, so two equal maps can serialize in
            // different orders. Key 5 with IoCount 16 and CreationTime 1 gives <{<5><<10><1>>}>.
            foreach (KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR> item in ProtectedVolumesDriverStatus)
            {
                s.Write(string.Format("<{0:X}>", item.Key));
                item.Value.Serialize(s);
            }
            s.Write("}");

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // The map must start empty, as the list reader requires, because parsed entries are
            // added to the current dictionary.
            if (ProtectedVolumesDriverStatus.Count > 0)
                throw new System.FormatException("ProtectedVolumesDriverStatus is not empty");

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '{') // Dictionary serialization does not start with '{'
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;

                ulong key = 0;
                // A false from the key reader, which is given '}' as its end character, is the
                // only way out of this loop. The next character must then be '>'.
                res = DeserializeUlong(s, '}', out key);

                if (!res)
                {
                    break;
                }

                ProtectedVolumeDriverStatus_SR value = new ProtectedVolumeDriverStatus_SR();
                // A key must be followed by a value. A '}' in its place makes value.Deserialize
                // return false, and this throws a plain Exception rather than a FormatException.
                res = value.Deserialize(s, '}');
                if (res)
                {
                    // The indexer is used, so a repeated key keeps the last value read instead of
                    // throwing.
                    ProtectedVolumesDriverStatus[key] = value;
                }
                else
                {
                    throw new System.Exception("Unexpected dictionary value format");
                }
            }

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            QueryProtectedVolumesDriverStatusRsp_SR other = (QueryProtectedVolumesDriverStatusRsp_SR)o;


            if (ProtectedVolumesDriverStatus.Count != other.ProtectedVolumesDriverStatus.Count)
            {
                return ProtectedVolumesDriverStatus.Count - other.ProtectedVolumesDriverStatus.Count;
            }

            // Both maps are copied into key-sorted form so that entries pair up by ascending key,
            // whatever their insertion order. This costs two copies on every call.
            SortedDictionary<ulong, ProtectedVolumeDriverStatus_SR> sorted1 = new SortedDictionary<ulong, ProtectedVolumeDriverStatus_SR>(ProtectedVolumesDriverStatus);
            SortedDictionary<ulong, ProtectedVolumeDriverStatus_SR> sorted2 = new SortedDictionary<ulong, ProtectedVolumeDriverStatus_SR>(other.ProtectedVolumesDriverStatus);

            IEnumerator<KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR>> enumerator1 = sorted1.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR>> enumerator2 = sorted2.GetEnumerator();

            // The counts are already equal, so both enumerators run out together. The first
            // differing key decides the result; after that, the value's IoCount and then its
            // CreationTime decide.
            while (enumerator1.MoveNext() && enumerator2.MoveNext())
            {
                KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR> item1 = enumerator1.Current;
                KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR> item2 = enumerator2.Current;


                ret = item1.Key.CompareTo(item2.Key);
                if (ret != 0)
                    return ret;

                ret = item1.Value.CompareTo(item2.Value);
                if (ret != 0)
                    return ret;
            }


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            // Hashes the dictionary entries independently of their order.
            foreach (KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR> item in ProtectedVolumesDriverStatus)
            {
                // Each entry adds its key hash XOR its value hash. Addition ignores order, which
                // agrees with CompareTo, since that also ignores insertion order.
                result = unchecked(result + (item.Key.GetHashCode() ^ item.Value.GetHashCode()));
            }

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("ProtectedVolumesDriverStatus=");
            sb.Append("{");
            foreach (KeyValuePair<ulong, ProtectedVolumeDriverStatus_SR> item in ProtectedVolumesDriverStatus)
            {
                sb.Append(item.Key + "=>");
                // Each value appears as its own ToString, for example 5=><IoCount=16
                // CreationTime=1 > .
                sb.Append(item.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");


            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            // Up to 999 random entries are added to the existing map. A repeated random key
            // overwrites the earlier entry, so the count can grow by less than c.
            for (int i = 0, c = rand.Next(0, 1000); i < c; i++)
            {
                ulong tempKey = 0;
                ProtectedVolumeDriverStatus_SR tempValue = new ProtectedVolumeDriverStatus_SR();
                tempKey = NextUInt64(rand);
                tempValue.SetRandom(rand);
                ProtectedVolumesDriverStatus[tempKey] = tempValue;
            }
        }
    }
}
