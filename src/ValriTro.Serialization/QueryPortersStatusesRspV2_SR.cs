/*
 * Carries a return code and an optional map from 64-bit keys to PorterStatusV2_SR, and converts
 * them to and from bracketed text. Serialize writes the code as bracketed hex, then a presence
 * flag (<0> for no map, <1> for a map), then the entries between '{' and '}' as a hex key followed
 * by the value's own text. Code 0 with one entry under key 26 gives "<<0><1>{<1A>...}>".
 * Deserialize reads entries until the '}' ends the key list. CompareTo sorts copies of both maps
 * so that entry order never affects equality.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class QueryPortersStatusesRspV2_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        /// <summary>
        /// Null and an empty map are different states: null serializes as &lt;0&gt;, while an empty
        /// map serializes as &lt;1&gt;{}. They also compare as unequal.
        /// </summary>
        public Dictionary<ulong,PorterStatusV2_SR> Statuses{ get; protected set; }

        /// <summary>
        /// The map starts out null, so an instance made this way serializes with the &lt;0&gt; flag
        /// and no braces.
        /// </summary>
        public QueryPortersStatusesRspV2_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            Statuses = null;
        }

        /// <summary>
        /// The dictionary is stored by reference, so later edits to it change what this object
        /// serializes and compares.
        /// </summary>
        public QueryPortersStatusesRspV2_SR( ReturnCode_SR returnCode,Dictionary<ulong,PorterStatusV2_SR> statuses)
        {

            ReturnCode = returnCode;
            Statuses = statuses;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            s.Write(String.Format("<{0:X}>", (Int32)ReturnCode));
            
            // The flag is written before any entries so that the reader knows whether braces
            // follow.
            Int32 isStatusesExists = (Statuses == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", isStatusesExists));
            if (isStatusesExists != 0) 
            {    
                s.Write("{");
                // Entries are written in the dictionary's own enumeration order. Equal maps can
                // therefore produce different text, and the reader does not depend on that order.
                foreach (KeyValuePair<ulong,PorterStatusV2_SR> kvp in Statuses)
                {
                    s.Write(String.Format("<{0:X}>", kvp.Key));
                    kvp.Value.Serialize(s);
                }
                s.Write("}");
            }
            s.Write(">");
        }


        /// <summary>
        /// A false result means the first character was containerEndChar. This is how the enclosing
        /// reader detects the end of its list.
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
            // Only a nonzero flag makes the reader expect a '{'. With 0, the next character must
            // be the outer '>'.
            DeserializeInt(s, '*', out isStatusesExists);
            if (isStatusesExists != 0)
            {
                Statuses = new Dictionary<ulong,PorterStatusV2_SR>();
                if (Statuses.Count > 0) throw new FormatException("Statuses is not empty");

                s.Read(c, 0, 1);
                if (c[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");
                while(true)
                {
                    bool contKey;
                    ulong key = 0;
                
                    // Keys are read with '}' as the end character, and a false result means the
                    // closing brace was reached, which ends the loop.
                    contKey = DeserializeUlong(s, '}', out key);
                    if (!contKey) break;

                    PorterStatusV2_SR val = new PorterStatusV2_SR();
                
                    // A value must follow every key, so meeting '}' where a value should start is
                    // an error, not the end of the list.
                    bool contVal = val.Deserialize(s, '}');
                    if (contVal) 
                    {
                        // An indexer assignment is used instead of Add, so a repeated key in the
                        // input keeps its last value and does not throw.
                        Statuses[key] = val;
                    }
                    else
                    {
                        throw new Exception("Unexpected dictionary value format");
                    }
                }
            }
            
            // The outer '>' must come right after the map's closing '}', or right after the flag
            // when there is no map.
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
        /// The order goes: return code, then null-ness, then entry count, then sorted entries.
        /// bool.CompareTo ranks false before true, so a null map sorts after any non-null one.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            QueryPortersStatusesRspV2_SR other = (QueryPortersStatusesRspV2_SR) o;

            cmp =  ReturnCode.CompareTo(other.ReturnCode);
            if (cmp != 0)  return cmp;


            bool isStatusesNull = (Statuses == null);
            bool olIsStatusesNull = (other.Statuses == null);
            cmp = isStatusesNull.CompareTo(olIsStatusesNull);
            if (cmp != 0) return cmp;
            if (isStatusesNull) return 0;
            // The count difference is returned directly, so 3 entries against 5 gives -2.
            if (Statuses.Count != other.Statuses.Count) 
            {
                return Statuses.Count - other.Statuses.Count;
            }
            
            // Sorted copies give both sides the same key order whatever order the entries were
            // inserted in. This makes maps with equal contents compare as 0.
            var thisStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV2_SR>(Statuses).GetEnumerator();
            var otherStatusesEnumerator = new SortedDictionary<ulong,PorterStatusV2_SR>(other.Statuses).GetEnumerator();
            // The counts are already equal here, so both enumerators run out together and the
            // short-circuit && skips no entry.
            while (thisStatusesEnumerator.MoveNext() && otherStatusesEnumerator.MoveNext())
            {
                KeyValuePair<ulong,PorterStatusV2_SR> thisKeyVal = thisStatusesEnumerator.Current;
                KeyValuePair<ulong,PorterStatusV2_SR> otherKeyVal = otherStatusesEnumerator.Current;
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
            // Values are not hashed. Maps that differ only in their values can collide, but equal
            // maps still hash alike.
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
            // "NA" marks a null map, while an empty map prints as "{}", so the two states stay
            // distinguishable in the text.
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
            // Any integer from 0 to 99 is cast to the return code, whether or not it names an enum
            // member.
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            // An odd draw creates a map and an even draw leaves it null, so both states come up in
            // roughly equal numbers.
            bool setOptional = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (setOptional)
            {
                Statuses = new Dictionary<ulong,PorterStatusV2_SR>();
                // The map may get up to 999 insertions. Random keys that repeat overwrite each
                // other, so Count can end up below length, and a length of 0 yields an empty map
                // rather than null.
                int length = rand.Next(0, 1000);
                for (int i=0; i<length; i++)
                {
                    ulong key = 0;
                    key = NextUInt64(rand);
                    var val = new PorterStatusV2_SR();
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
