using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Query porters statuses response.
    /// </summary>
    public class QueryPortersStatusesRsp_SR : BaseSerializable
    {
        /// <summary>
        /// Return code
        /// </summary>
        public ReturnCode_SR ReturnCode
        { get; protected set; }

        /// <summary>
        /// Porters statuses
        /// </summary>
        public Dictionary<UInt64, PorterStatus_SR> Statuses
        { get; protected set; }

        /// <summary>
        /// Default C'tor.
        /// </summary>
        public QueryPortersStatusesRsp_SR()
        {
            // The null value for Statuses is meaningful: it serializes as a "<0>" flag with no
            // map, which is different from an empty map.
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            Statuses = null;
        }

        /// <summary>
        /// The dictionary is stored by reference; null is allowed and means that no map is present.
        /// </summary>
        public QueryPortersStatusesRsp_SR(ReturnCode_SR returnCode, Dictionary<UInt64, PorterStatus_SR> statuses)
        {
            ReturnCode = returnCode;
            Statuses = statuses;
        }

        /// <summary>
        /// Writes object to specified stream.
        /// </summary>
        /// <param name="s">Writer to serialize to.</param>
        public override void Serialize(StreamWriter s)
        {
            // start this class serializtion
            s.Write("<");
            {
                //return_code
                s.Write(String.Format("<{0:X}>", (int)ReturnCode));
                //statuses
                int hasStatuses = (null == Statuses) ? (0) : 1;
                // A presence flag comes before the map, 0 for none and 1 for present, so a null
                // map and an empty map stay distinct on the wire.
                s.Write(String.Format("<{0:X}>", hasStatuses));
                if (hasStatuses > 0)
                {
                    s.Write("{");
                    // Entries are written in dictionary enumeration order, with each entry as a
                    // hex key followed by the status block, for example "{<1A><...>}". Readers
                    // must not depend on the order.
                    foreach (var pair in Statuses)
                    {
                        s.Write(String.Format("<{0:X}>", pair.Key));
                        pair.Value.Serialize(s);
                    }
                    s.Write("}");
                }
            }
            // end this class serializtion
            s.Write(">");
        }

        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        /// <param name="containerEndChar">character indicating the end of this object serialization.
        ///                                Will be proceeded by '>'.</param>
        /// <returns>True if new instance was read, otherwise (i.e. containerEndChar) false.</returns>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] val = new char[2];
            s.Read(val, 0, 1);
            if (val[0] == containerEndChar)
                return false;
            if (val[0] != '<')
                throw new FormatException("class serialization does not start with '<'");
            // deserialize this class
            {
                //return_code
                ReturnCode_SR tmpReturnCode = ReturnCode_SR.RC__SUCCESS;
                DeserializeEnum<ReturnCode_SR>(s, '*', out tmpReturnCode);
                ReturnCode = tmpReturnCode;
                //statuses
                Int32 tmpStatusesSize;
                // Any nonzero flag counts as present; only zero means the map is absent and no
                // braces follow.
                DeserializeInt(s, '*', out tmpStatusesSize);
                if (tmpStatusesSize != 0)
                {
                    // A new dictionary is made for each read, so the emptiness check below always
                    // passes. When the flag is zero, any earlier Statuses value is left in place.
                    Statuses = new Dictionary<UInt64, PorterStatus_SR>();

                    if (Statuses.Count > 0) throw new FormatException("Statuses is not empty");
                    s.Read(val, 0, 1);
                    if (val[0] != '{')
                        throw new FormatException("Dictionary serialization does not start with '}'");

                    while (true)
                    {
                        UInt64 key;
                        // False means '}' ended the map; it is read instead of the next key, so
                        // "{}" gives an empty map rather than null.
                        bool retval = DeserializeUlong(s, '}', out key);
                        if (!retval)
                        {
                            break;
                        }
                        PorterStatus_SR value = new PorterStatus_SR();
                        // A key must be followed by a full status block; finding '}' there means a
                        // dangling key and raises a general Exception rather than a
                        // FormatException.
                        retval = value.Deserialize(s, '}');
                        if (retval)
                        {
                            // Assigning through the indexer lets a repeated key silently replace
                            // the earlier value, so the last one received wins.
                            Statuses[key] = value;
                        }
                        else
                        {
                            throw new Exception("Unexpected dictionary value format");
                        }
                    }
                }
            }
            // end deserialize this class
            s.Read(val, 0, 1);
            if (val[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }


        /// <summary>
        /// Reads object from specified stream.
        /// </summary>
        /// <param name="s">Reader to read from.</param>
        public override void Deserialize(StreamReader s)
        {
            // '*' never closes anything at top level, so a false result means the stream began
            // with it and is rejected.
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Compares this object with specified object.
        /// </summary>
        /// <param name="o">Object to compare this object with.</param>
        public override int CompareTo(Object o)
        {
            int ret;
            QueryPortersStatusesRsp_SR other = (QueryPortersStatusesRsp_SR)o;
            //return_code
            ret = ReturnCode.CompareTo(other.ReturnCode);
            if (ret != 0) return ret;
            //statuses
            int containerCompareResult = (null == Statuses).CompareTo(null == other.Statuses);
            if (containerCompareResult != 0) return containerCompareResult;
            // Both maps are null at this point, so they count as equal.
            if (null == Statuses) return 0; // db empty

            // A smaller map sorts first regardless of its contents.
            if (Statuses.Count != other.Statuses.Count)
                return Statuses.Count - other.Statuses.Count;

            // Both maps are copied into sorted form so that entries are paired by ascending key;
            // insertion order then does not affect the result.
            SortedDictionary<UInt64, PorterStatus_SR>.Enumerator enumerator =
                new SortedDictionary<UInt64, PorterStatus_SR>(Statuses).GetEnumerator();
            SortedDictionary<UInt64, PorterStatus_SR>.Enumerator otherEnumerator =
                new SortedDictionary<UInt64, PorterStatus_SR>(other.Statuses).GetEnumerator();
            while (enumerator.MoveNext() && otherEnumerator.MoveNext())
            {
                KeyValuePair<UInt64, PorterStatus_SR> pair = enumerator.Current;
                KeyValuePair<UInt64, PorterStatus_SR> otherPair = otherEnumerator.Current;

                ret = pair.Key.CompareTo(otherPair.Key);
                if (ret != 0) return ret;

                // With equal keys and counts, the first differing status decides the order.
                ret = pair.Value.CompareTo(otherPair.Value);
                if (ret != 0) return ret;
            }
            return 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with current instance.</param>
        public override bool Equals(object obj)
        {
            if (null == obj || this.GetType() != obj.GetType())
                return false;
            return 0 == CompareTo(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            int hashId = 0;
            //return_code
            hashId += ReturnCode.GetHashCode();
            //statuses
            if (null != Statuses)
                foreach (var pair in Statuses)
                    hashId += pair.Key.GetHashCode();
            return hashId;
        }

        /// <summary>
        /// Converts the value of this instance to a System.String
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            {
                //return_code
                sb.Append("ReturnCode=");
                sb.Append(ReturnCode.ToString());
                sb.Append(" ");
                //statuses
                sb.Append("Statuses=");
                // "NA" marks a missing map, while "{}" marks an empty one, matching the
                // distinction kept on the wire.
                if (Statuses == null)
                {
                    sb.Append("NA");
                }
                else
                {
                    sb.Append("{");
                    foreach (var pair in Statuses)
                    {
                        sb.Append(pair.Key + "=>");
                        sb.Append(pair.Value + " ");
                    }
                    sb.Append("}");
                }
                sb.Append(" ");
            }
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Draws new random values for serialization fields.
        /// </summary>
        /// <param name="rand">Random number generator to use when drawing random values.</param>
        public override void SetRandom(Random rand)
        {
            //return_code
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            //statuses
            bool hasStatuses = (1 == rand.Next(0, Int32.MaxValue) % 2);
            if (hasStatuses)
            {
                Statuses = new Dictionary<UInt64, PorterStatus_SR>();
                for (int count = rand.Next(0, 1000), i = 0; i < count; i++)
                {
                    UInt64 key = 0;
                    key = NextUInt64(rand);
                    PorterStatus_SR value = new PorterStatus_SR();
                    value.SetRandom(rand);
                    // Random 64-bit keys rarely collide; when they do, the later value replaces
                    // the earlier one and the map ends up smaller than count.
                    Statuses[key] = value;
                }
            }
            else
            {
                Statuses = null;
            }
        }
    }
}
