/*
 * Stores a return code and an optional map of 64-bit keys to PorterStatusV3_SR, and reads and
 * writes them as bracketed text. Serialize emits the code in hex, a <0> or <1> presence flag, and,
 * when the map exists, '{', each key as bracketed hex followed by the value's own text, and '}'.
 * Deserialize mirrors that layout and stops the entry loop at the '}'. Comparison is by code, then
 * null-ness, then count, then entries in key order. Equality is defined as a CompareTo result of
 * 0.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class QueryPortersStatusesRspV3_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        /// <summary>
        /// A null map and an empty map stay distinct: they write &lt;0&gt; and &lt;1&gt;{}
        /// respectively and are not equal.
        /// </summary>
        public Dictionary<ulong,PorterStatusV3_SR> Statuses{ get; protected set; }

        /// <summary>
        /// With no map supplied, the presence flag serializes as 0.
        /// </summary>
        public QueryPortersStatusesRspV3_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            Statuses = null;
        }

        /// <summary>
        /// The caller's dictionary instance is kept, not copied.
        /// </summary>
        public QueryPortersStatusesRspV3_SR( ReturnCode_SR returnCode,Dictionary<ulong,PorterStatusV3_SR> statuses)
        {

            ReturnCode = returnCode;
            Statuses = statuses;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            s.Write(String.Format("<{0:X}>", (Int32)ReturnCode));
            
            // The flag tells the reader whether a braced map follows, so it must precede the
            // entries.
            Int32 isStatusesExists = (Statuses == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", isStatusesExists));
            if (isStatusesExists != 0) 
            {    
                s.Write("{");
                // Dictionary enumeration order decides the written order. The text is not
                // canonical, but reading it back gives an equal map.
                foreach (KeyValuePair<ulong,PorterStatusV3_SR> kvp in Statuses)
                {
                    s.Write(String.Format("<{0:X}>", kvp.Key));
                    kvp.Value.Serialize(s);
                }
                s.Write("}");
            }
            s.Write(">");
        }


        /// <summary>
        /// Mirrors Serialize. A false result arises only when containerEndChar appears before the
        /// opening '&lt;'.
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
            // A flag of 0 skips the map entirely, so the outer '>' is expected next.
            DeserializeInt(s, '*', out isStatusesExists);
            if (isStatusesExists != 0)
            {
                Statuses = new Dictionary<ulong,PorterStatusV3_SR>();
                if (Statuses.Count > 0) throw new FormatException("Statuses is not empty");

                s.Read(c, 0, 1);
                if (c[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");
                while(true)
                {
                    bool contKey;
                    ulong key = 0;
                
                    // '}' is passed as the end character, and a false result marks the end of the
                    // entry list.
                    contKey = DeserializeUlong(s, '}', out key);
                    if (!contKey) break;

                    PorterStatusV3_SR val = new PorterStatusV3_SR();
                
                    // A value reader that returns false means a key had no value, and that is
                    // treated as malformed input.
                    bool contVal = val.Deserialize(s, '}');
                    if (contVal) 
                    {
                        // Duplicate keys in the input do not throw, because the later entry
                        // replaces the earlier one.
                        Statuses[key] = val;
                    }
                    else
                    {
                        throw new Exception("Unexpected dictionary value format");
                    }
                }
            }
            
            // After the map, or after a 0 flag, the outer '>' must come next.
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
        /// bool.CompareTo ranks false before true, so with equal codes a null map sorts after any
        /// present map. For example, null against a map gives 1.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            QueryPortersStatusesRspV3_SR other = (QueryPortersStatusesRspV3_SR) o;

            cmp =  ReturnCode.CompareTo(other.ReturnCode);
            if (cmp != 0)  return cmp;


            bool isStatusesNull = (Statuses == null);
            bool olIsStatusesNull = (other.Statuses == null);
            cmp = isStatusesNull.CompareTo(olIsStatusesNull);
            if (cmp != 0) return cmp;
            if (isStatusesNull) return 0;
            // Unequal sizes decide the order directly by their difference, so 4 entries against 2
            // gives 2.
            if (Statuses.Count != other.Statuses.Count) 
            {
                return Statuses.Count - other.Statuses.Count;
            }
            
            // Both maps are copied into sorted form so that their entries line up by key
            // regardless of insertion order.
            var thisStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV3_SR>(Statuses).GetEnumerator();
            var otherStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV3_SR>(other.Statuses).GetEnumerator();
            // Equal counts guarantee that both enumerators end on the same step.
            while (thisStatusesEnumerator.MoveNext() && otherStatusesEnumerator.MoveNext())
            {
                KeyValuePair<ulong,PorterStatusV3_SR> thisKeyVal = thisStatusesEnumerator.Current;
                KeyValuePair<ulong,PorterStatusV3_SR> otherKeyVal = otherStatusesEnumerator.Current;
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
        /// Hashes the code and the map's keys, independent of map order, so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashcode = 0;
            hashcode += ReturnCode.GetHashCode();    
            // Only the keys enter the hash, so two maps with the same keys but different values
            // hash alike, which Equals permits.
            if (Statuses != null) foreach (ulong key in Statuses.Keys) hashcode += key.GetHashCode();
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
            // The printed form uses "NA" for a missing map and lists entries in enumeration order.
            // It is not the serialized format.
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
            // Codes are drawn from 0 to 99 and cast without validation.
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            // The parity of the draw chooses between a null map and a filled one.
            bool setOptional = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (setOptional)
            {
                Statuses = new Dictionary<ulong,PorterStatusV3_SR>();
                // Up to 999 random entries are added. A repeated key overwrites the earlier entry,
                // so Count can be smaller, and 0 gives an empty non-null map.
                int length = rand.Next(0, 1000);
                for (int i=0; i<length; i++)
                {
                    ulong key = 0;
                    key = NextUInt64(rand);
                    var val = new PorterStatusV3_SR();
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
