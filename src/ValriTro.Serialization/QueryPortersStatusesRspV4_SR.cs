/*
 * Stores a return code and an optional map of 64-bit keys to PorterStatusV4_SR, in the same
 * bracketed text layout as the other status responses: the code in hex, a <0>/<1> presence flag,
 * then the braced key/value entries. Deserialize reads keys until the closing '}' and requires a
 * value after each key. CompareTo orders by code, null-ness, count, and then the entries walked in
 * key order. GetHashCode, unlike the earlier versions, also adds the entry count.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class QueryPortersStatusesRspV4_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        /// <summary>
        /// Null means no map (flag &lt;0&gt;), and an empty dictionary serializes as &lt;1&gt;{}.
        /// The two do not compare equal.
        /// </summary>
        public Dictionary<ulong,PorterStatusV4_SR> Statuses{ get; protected set; }

        /// <summary>
        /// A default instance has no map and so writes the 0 flag.
        /// </summary>
        public QueryPortersStatusesRspV4_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            Statuses = null;
        }

        /// <summary>
        /// The dictionary passed in is kept as the same object.
        /// </summary>
        public QueryPortersStatusesRspV4_SR( ReturnCode_SR returnCode,Dictionary<ulong,PorterStatusV4_SR> statuses)
        {

            ReturnCode = returnCode;
            Statuses = statuses;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            s.Write(String.Format("<{0:X}>", (Int32)ReturnCode));
            
            // This flag goes out before the entries so that the reader knows whether to expect
            // '{'.
            Int32 isStatusesExists = (Statuses == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", isStatusesExists));
            if (isStatusesExists != 0) 
            {    
                s.Write("{");
                // Entries are written in dictionary order, so equal maps may produce different but
                // equally readable text.
                foreach (KeyValuePair<ulong,PorterStatusV4_SR> kvp in Statuses)
                {
                    s.Write(String.Format("<{0:X}>", kvp.Key));
                    kvp.Value.Serialize(s);
                }
                s.Write("}");
            }
            s.Write(">");
        }


        /// <summary>
        /// Returns false only when the enclosing container's end character is met first. All other
        /// malformed input throws.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            

            ReturnCode_SR _ReturnCode;
            DeserializeEnum<ReturnCode_SR>(s, '*', out _ReturnCode);
            ReturnCode = _ReturnCode;
            

            Int32 isStatusesExists;
            // Without a nonzero flag, no braces are read and Statuses is not assigned here.
            DeserializeInt(s, '*', out isStatusesExists);
            if (isStatusesExists != 0)
            {
                Statuses = new Dictionary<ulong,PorterStatusV4_SR>();
                if (Statuses.Count > 0) throw new FormatException("Statuses is not empty");

                s.Read(c, 0, 1);
                if (c[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");
                while(true)
                {
                    bool contKey;
                    ulong key = 0;
                
                    // Reading stops when this call, given '}' as its end character, returns false.
                    contKey = DeserializeUlong(s, '}', out key);
                    if (!contKey) break;

                    PorterStatusV4_SR val = new PorterStatusV4_SR();
                
                    // A key followed by '}' instead of a value is rejected.
                    bool contVal = val.Deserialize(s, '}');
                    if (contVal) 
                    {
                        // Later duplicates of a key overwrite earlier ones instead of throwing.
                        Statuses[key] = val;
                    }
                    else
                    {
                        throw new Exception("Unexpected dictionary value format");
                    }
                }
            }
            
            // The outer closing '>' is required directly after the map or the flag.
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if ( !Deserialize(s, '*') )
            {
                throw new FormatException("main class deserialization failed");
            }

        }

        /// <summary>
        /// With equal codes, bool.CompareTo puts a non-null map before a null one. Two null maps
        /// compare as 0 without looking further.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            QueryPortersStatusesRspV4_SR other = (QueryPortersStatusesRspV4_SR) o;

            cmp =  ReturnCode.CompareTo(other.ReturnCode);
            if (cmp != 0)  return cmp;


            bool isStatusesNull = (Statuses == null);
            bool olIsStatusesNull = (other.Statuses == null);
            cmp = isStatusesNull.CompareTo(olIsStatusesNull);
            if (cmp != 0) return cmp;
            if (isStatusesNull) return 0;
            // Sizes are compared before contents, and the result is their difference, for example
            // 1 against 3 gives -2.
            if (Statuses.Count != other.Statuses.Count) 
            {
                return Statuses.Count - other.Statuses.Count;
            }
            
            // Sorting copies lines up entries by key, so insertion order cannot make equal maps
            // compare unequal.
            var thisStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV4_SR>(Statuses).GetEnumerator();
            var otherStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV4_SR>(other.Statuses).GetEnumerator();
            // The counts match at this point, so neither enumerator ends early.
            while (thisStatusesEnumerator.MoveNext() && otherStatusesEnumerator.MoveNext())
            {
                KeyValuePair<ulong,PorterStatusV4_SR> thisKeyVal = thisStatusesEnumerator.Current;
                KeyValuePair<ulong,PorterStatusV4_SR> otherKeyVal = otherStatusesEnumerator.Current;
                cmp = thisKeyVal.Key.CompareTo(otherKeyVal.Key);
                if (cmp != 0) return cmp;
                cmp = thisKeyVal.Value.CompareTo(otherKeyVal.Value);
                if (cmp != 0) return cmp;
            }
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// Hashes the code, entry count and keys, independent of map order, so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashcode = 0;
            hashcode += ReturnCode.GetHashCode();    
            if (Statuses != null)
            {
                // Inside this block the additions wrap on overflow instead of throwing. For keys 1
                // and 2, for example, the block adds 2 + 1 + 2 = 5.
                unchecked
                {
                    hashcode += Statuses.Count;
                    foreach (ulong key in Statuses.Keys)
                    {
                        hashcode += key.GetHashCode();
                    }
                }
            }
            return hashcode;
        }

        public override String ToString()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            
            sb.Append("ReturnCode=");
            sb.Append(ReturnCode.ToString());
            sb.Append(" ");
            
            sb.Append("Statuses=");
            // A null map prints as "NA", and any map prints its entries in enumeration order.
            if (Statuses == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append("{");
                foreach (var kvp in Statuses)
                {
                    sb.Append(kvp.Key + "=>");
                    sb.Append(kvp.Value + " ");
                }
                sb.Append("}");
            }
            sb.Append(" ");
            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Any value from 0 to 99 is cast to a code without checking it against the enum.
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            // Odd draws build a map and even draws leave it null.
            bool setOptional = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (setOptional)
            {
                Statuses = new Dictionary<ulong,PorterStatusV4_SR>();
                // Up to 999 insertions are made. Repeated random keys overwrite each other, and a
                // length of 0 leaves an empty map rather than null.
                int length = rand.Next(0, 1000);
                for (int i=0; i<length; i++)
                {
                    ulong key = 0;
                    key = NextUInt64(rand);
                    var val = new PorterStatusV4_SR();
                    val.SetRandom(rand);
                    Statuses[key] = val;
                }
            }
            else
            {
                Statuses = null;
            }


        }



    }
}
