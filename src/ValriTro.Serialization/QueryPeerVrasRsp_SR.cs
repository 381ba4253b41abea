/*
 * Response carrying a return code and a map from 64-bit keys to PeerVraStatus_SR values, written
 * in the bracketed text form: '<', the fields, then '>'. The map sits between '{' and '}' as
 * alternating '<hex>' keys and value objects. Deserialize reads the same sequence back into an
 * empty map. Comparison walks both maps in key order, and hashing combines entries so that
 * enumeration order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
    //// <summary>
    /// response for QueryPeerVras (not v2)
    /// </summary>
    public class QueryPeerVrasRsp_SR : BaseSerializable
    {
        public QueryPeerVrasRsp_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            // Defaults are RC__SUCCESS and an empty map; Deserialize only accepts an empty map.
            PeerVrasStatus = new Dictionary<ulong, PeerVraStatus_SR>();
        }

        public QueryPeerVrasRsp_SR(
            ReturnCode_SR returnCode,
            Dictionary<ulong, PeerVraStatus_SR> peerVrasStatus
            )
        {
            this.ReturnCode = returnCode;
            // The map is kept by reference, so later changes the caller makes to it show up in
            // this object.
            this.PeerVrasStatus = peerVrasStatus;
        }

        public ReturnCode_SR ReturnCode { get; protected set; }
        public Dictionary<ulong, PeerVraStatus_SR> PeerVrasStatus { get; protected set; }


        #region Serialization

        /// <summary>
        /// The return code is written as its int value in hex, and entries follow in the map's
        /// enumeration order. For example, code 1 and one entry keyed 255 give
        /// "&lt;&lt;1&gt;{&lt;FF&gt;" + value + "}&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", (int)ReturnCode));
            // serialize dictionary
            s.Write("{");
            foreach( KeyValuePair<ulong, PeerVraStatus_SR> entry in PeerVrasStatus )
            {
                s.Write(String.Format("<{0:X}>", entry.Key));
                entry.Value.Serialize(s);
            }
            s.Write("}");
            s.Write(">");
        }

        /// <summary>
        /// Returns false only when the first character is containerEndChar; otherwise it reads the
        /// code, the brace-delimited entries, and '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var buf = new char[2];
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar)
            {
                // empty object or end of container (for example array)
                return false;
            }
            if (buf[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            DeserializeEnum(s, '*', out ReturnCode_SR ReturnCode);
            this.ReturnCode = ReturnCode;

            // Entries are added to the existing map, so a map that already holds entries is
            // rejected before reading.
            if (PeerVrasStatus.Count > 0)
                throw new FormatException("PeerVrasStatus is not empty");
            s.Read(buf, 0, 1);
            if (buf[0] != '{')
                throw new FormatException("Dictionary serialization does not start with '}'");
            // A false result from the key read is treated as the closing '}'. After a key has been
            // read, the value must parse, or a plain Exception is raised.
            while (true)
            {
                ulong key = 0;
                if (!DeserializeUlong(s, '}', out key))
                    break;

                PeerVraStatus_SR value = new PeerVraStatus_SR();
                if (value.Deserialize(s, '}') == true)
                {
                    // A key repeated in the stream keeps only its last value.
                    this.PeerVrasStatus[key] = value;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            
            // After the map's '}' has been consumed, the object's own '>' must come next.
            s.Read(buf, 0, 1);
            if (buf[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        #endregion

        #region operators

        /// <summary>
        /// Orders by return code, then entry count, then entries in ascending key order, comparing
        /// each key before its value.
        /// </summary>
        public override int CompareTo(object o)
        {
            int retVal;
            QueryPeerVrasRsp_SR other = (QueryPeerVrasRsp_SR)o;

            retVal = ReturnCode.CompareTo(other.ReturnCode);
            if (retVal != 0) return retVal;

            // dictionary does not respect order so we convert to sorted 
            // before iterating
            if (this.PeerVrasStatus.Count != other.PeerVrasStatus.Count)
            {
                // Both counts are non-negative, so the subtraction stays in int range. For
                // example, 4 entries against 1 gives 3.
                return this.PeerVrasStatus.Count - other.PeerVrasStatus.Count;
            }
            // Sorted copies make equal maps compare equal regardless of insertion order.
            var thisSorted = new SortedDictionary<ulong, PeerVraStatus_SR>(this.PeerVrasStatus);
            var otherSorted = new SortedDictionary<ulong, PeerVraStatus_SR>(other.PeerVrasStatus);
            var thisEnu = thisSorted.GetEnumerator();
            var otherEnu = otherSorted.GetEnumerator();
            while (thisEnu.MoveNext() && otherEnu.MoveNext())
            {
                var thisEntry = thisEnu.Current;
                var otherEntry = otherEnu.Current;
                retVal = thisEntry.Key.CompareTo(otherEntry.Key);
                if (retVal != 0) return retVal;
                retVal = thisEntry.Value.CompareTo(otherEntry.Value);
                if (retVal != 0) return retVal;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            int ret = 0;

            ret += this.ReturnCode.GetHashCode();
            // Each entry contributes key hash XOR value hash, and the contributions are summed, so
            // insertion order does not change the result. For example, key 3 whose value hashes to
            // 5 adds 6.
            foreach (KeyValuePair<ulong, PeerVraStatus_SR> entry in PeerVrasStatus) ret += entry.Key.GetHashCode() ^ entry.Value.GetHashCode();
            return ret;
        }

#endregion

#region Print
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("<");
            ret.Append("ReturnCode=");
            ret.Append(this.ReturnCode.ToString());
            ret.Append(" ");
            ret.Append("PeerVrasStatus=");
            ret.Append("{");
            foreach (KeyValuePair<ulong, PeerVraStatus_SR> entry in PeerVrasStatus)
            {
                ret.Append(entry.Key + "=>");
                ret.Append(entry.Value + " ");
            }
            ret.Append("}");
            ret.Append(" ");
            ret.Append(">");
            return ret.ToString();
        }
        #endregion

        #region Random
        /// <summary>
        /// Return code is 0 to 99 cast to the enum. Up to 999 random entries are added without
        /// clearing the map, and a repeated key replaces its earlier value.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            int numEntries = rand.Next(0, 1000);
            for( int i=0; i<numEntries; i++ )
            {
                ulong key = NextUInt64(rand);
                PeerVraStatus_SR val = new PeerVraStatus_SR();
                val.SetRandom(rand);
                this.PeerVrasStatus[key] = val;
            }
        }
#endregion
    }
}
