/*
 * Maps 64-bit keys to ProtectedVolumeStrideStatus_SR entries and converts the map to and from
 * bracketed text. The text is '<', '{', then each key as '<HEX>' followed by the entry's own
 * serialization, then '}' and '>'. Deserialize alternates key and value reads until the key reader
 * reports the closing brace, delegating each value to ProtectedVolumeStrideStatus_SR. Unlike the
 * return-code response, this map is never written as absent; the default constructor supplies an
 * empty one. CompareTo sorts copies by key and GetHashCode sums per-entry hashes, so neither
 * depends on insertion order.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class QueryProtectedVolumesStrideStatus_Resp_SR : BaseSerializable
    {
        #region Members

        public Dictionary<ulong, ProtectedVolumeStrideStatus_SR> ResponseMap { get; protected set; }

        #endregion

        #region C'tors

        public QueryProtectedVolumesStrideStatus_Resp_SR()
        {
            ResponseMap = new Dictionary<ulong, ProtectedVolumeStrideStatus_SR>();
        }

        public QueryProtectedVolumesStrideStatus_Resp_SR(Dictionary<ulong, ProtectedVolumeStrideStatus_SR> responseMap)
        {
            ResponseMap = responseMap;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: key 7 mapped to age 1500 with status value 2 writes
        /// "&lt;{&lt;7&gt;&lt;&lt;5DC&gt;&lt;2&gt;&gt;}&gt;", and an empty map writes "&lt;{}&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("{");
            {
                foreach (KeyValuePair<ulong, ProtectedVolumeStrideStatus_SR> kvp in ResponseMap)
                {
                    s.Write(String.Format("<{0:X}>", kvp.Key));
                    (kvp.Value).Serialize(s);
                }
            }
            s.Write("}");
            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first character is containerEndChar, letting an enclosing container
        /// stop.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // Entries are added to the current map, so an instance that already holds entries
            // throws.
            if (ResponseMap.Count > 0)
                throw new FormatException("ResponseMap is not empty");
            s.Read(cc, 0, 1);
            if (cc[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");
            while (true)
            {
                bool resKey;
                ulong itemKey = new ulong();
                // A false key read means the '}' was found and ends the loop. A key followed
                // directly by '}' makes the value read return false, which throws instead.
                resKey = DeserializeUlong(s, '}', out itemKey);
                if (!resKey)
                {
                    break;
                }
                ProtectedVolumeStrideStatus_SR itemVal = new ProtectedVolumeStrideStatus_SR();
                resKey = itemVal.Deserialize(s, '}');
                if (resKey)
                {
                    // A repeated key overwrites the earlier entry, so the map can end with fewer
                    // entries than the text held.
                    ResponseMap[itemKey] = itemVal;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        public override int CompareTo(object o)
        {
            int res;

            QueryProtectedVolumesStrideStatus_Resp_SR obj = (QueryProtectedVolumesStrideStatus_Resp_SR)o;
            // A smaller map sorts first; for example, 2 entries against 6 returns -4.
            if (ResponseMap.Count != obj.ResponseMap.Count)
                return ResponseMap.Count - obj.ResponseMap.Count;
            {
                // Sorted copies pair entries by ascending key regardless of insertion order. The
                // counts are equal here, so both enumerators finish together, and the first
                // differing key, then value, decides.
                SortedDictionary<ulong, ProtectedVolumeStrideStatus_SR> myOSet = new SortedDictionary<ulong, ProtectedVolumeStrideStatus_SR>(ResponseMap);
                SortedDictionary<ulong, ProtectedVolumeStrideStatus_SR> theirOSet = new SortedDictionary<ulong, ProtectedVolumeStrideStatus_SR>(obj.ResponseMap);
                var myOSetEnum = myOSet.GetEnumerator();
                var theirOSetEnum = theirOSet.GetEnumerator();
                while (myOSetEnum.MoveNext() && theirOSetEnum.MoveNext())
                    {
                        {
                            var thisPairKV = myOSetEnum.Current;
                            var objPairKV = theirOSetEnum.Current;
                            res = thisPairKV.Key.CompareTo(objPairKV.Key);
                            if (res != 0)
                                return res;
                            res = thisPairKV.Value.CompareTo(objPairKV.Value);
                            if (res != 0)
                                return res;
                        }
                    };
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hc = 0;
            // XOR ties each key to its value, and the sum ignores order, matching the
            // order-independent CompareTo.
            foreach (KeyValuePair<ulong, ProtectedVolumeStrideStatus_SR> kvp in ResponseMap) hc += kvp.Key.GetHashCode() ^ kvp.Value.GetHashCode();
            return hc;
        }

        #endregion

        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("ResponseMap=");
            objsb.Append("{");
            {
                foreach (KeyValuePair<ulong, ProtectedVolumeStrideStatus_SR> kvp in ResponseMap)
                {
                    objsb.Append(kvp.Key + "=>");
                    objsb.Append(kvp.Value + " ");
                }
            }
            objsb.Append("}");
            objsb.Append(" ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Adds up to 999 random entries to the current map; repeated keys overwrite.
            int sizeResponseMap = rand.Next(0, 1000);
            for (int i = 0; i < sizeResponseMap; ++i)
            {
                ulong key = 0;
                key = NextUInt64(rand);
                ProtectedVolumeStrideStatus_SR val = new ProtectedVolumeStrideStatus_SR();
                val.SetRandom(rand);
                ResponseMap[key] = val;
            }
        }
    }
}
