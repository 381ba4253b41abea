/*
 * Carries a map from 64-bit keys to ReturnCode_SR values that may itself be absent, and converts
 * it to and from bracketed hexadecimal text. A leading '<1>' or '<0>' flag records whether the map
 * exists. When it exists, key and integer-code pairs follow inside '{' and '}'. Deserialize reads
 * pairs until the key reader reports the closing brace. CompareTo sorts both maps by key so entry
 * order does not matter, and GetHashCode is likewise order-independent so it stays consistent with
 * Equals.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class CreateProtectedVolumesRsp_SR : BaseSerializable
    {
        #region Members

        public Dictionary<ulong, ReturnCode_SR> ResponseMap { get; protected set; }

        #endregion

        #region C'tors

        public CreateProtectedVolumesRsp_SR()
        {
            ResponseMap = null;
        }

        public CreateProtectedVolumesRsp_SR(Dictionary<ulong, ReturnCode_SR> responseMap)
        {
            ResponseMap = responseMap;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: a map {16 → code 2} writes "&lt;&lt;1&gt;{&lt;10&gt;&lt;2&gt;}&gt;", and a null
        /// map writes "&lt;&lt;0&gt;&gt;". Dictionary enumeration order decides the order of the
        /// pairs in the text.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            int isNotNull = (ResponseMap != null) ? 1 : 0;
            s.Write(String.Format("<{0:X}>", isNotNull));
            if (isNotNull != 0)
            {
                s.Write("{");
                {
                    foreach (KeyValuePair<ulong, ReturnCode_SR> kvp in ResponseMap)
                    {
                        s.Write(String.Format("<{0:X}>", kvp.Key));
                        s.Write(String.Format("<{0:X}>", (int)kvp.Value));
                    }
                }
                s.Write("}");
            }
            s.Write(">");
        }

        /// <summary>
        /// Returns false only if the first character is containerEndChar, so an enclosing container
        /// can detect its own end.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // A zero flag skips the map body entirely and leaves ResponseMap as it already was.
            int tmp_isNotNull = 0;
            DeserializeInt(s, '*', out tmp_isNotNull);
            if (tmp_isNotNull != 0)
            {
                ResponseMap = new Dictionary<ulong, ReturnCode_SR>();
                if (ResponseMap.Count > 0)
                    throw new FormatException("ResponseMap is not empty");
                s.Read(cc, 0, 1);
                if (cc[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'");
                // Each pass reads a key and then its value. A false result from the key read is
                // taken as the closing '}' and ends the loop, while a key with no readable value
                // after it throws.
                while (true)
                {
                    bool resKey;
                    ulong itemKey = new ulong();
                    resKey = DeserializeUlong(s, '}', out itemKey);
                    if (!resKey)
                    {
                        break;
                    }
                    {
                        ReturnCode_SR item = ReturnCode_SR.RC__SUCCESS;
                        resKey = DeserializeEnum(s, '}', out item);
                        if (resKey)
                        {
                            // The indexer overwrites rather than throwing on a repeated key, so
                            // the last value read for that key wins.
                            ResponseMap[itemKey] = item;
                        }
                        else
                        {
                            throw new Exception("Unexpected dictionary value format");
                        }
                    }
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

        /// <summary>
        /// Null maps are compared first. true.CompareTo(false) is 1, so a null map sorts after a
        /// non-null one, and two null maps are equal. After that a smaller map sorts first; for
        /// example, 3 entries against 5 returns -2.
        /// </summary>
        public override int CompareTo(object o)
        {
            int res;

            CreateProtectedVolumesRsp_SR obj = (CreateProtectedVolumesRsp_SR)o;
            {
                bool thisIsNull = ResponseMap == null;
                bool thatIsNull = obj.ResponseMap == null;
                int nullCompRes = thisIsNull.CompareTo(thatIsNull);
                if (nullCompRes != 0)
                    return nullCompRes;
                if(thisIsNull)
                    return 0;
            }
            if(ResponseMap.Count != obj.ResponseMap.Count)
                return ResponseMap.Count - obj.ResponseMap.Count;
            {
                // Dictionary enumeration order is unspecified, so both maps are copied into
                // key-sorted dictionaries and walked pairwise. The counts are already equal, so
                // both enumerators end together, and the first differing key or code decides.
                SortedDictionary<ulong, ReturnCode_SR> myOSet = new SortedDictionary<ulong, ReturnCode_SR>(ResponseMap);
                SortedDictionary<ulong, ReturnCode_SR> theirOSet = new SortedDictionary<ulong, ReturnCode_SR>(obj.ResponseMap);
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
            // Null map hashes to 0; otherwise entries are combined independently of their order.
            if (ResponseMap != null)
                foreach (KeyValuePair<ulong, ReturnCode_SR> kvp in ResponseMap)
                    hc = unchecked(hc + (kvp.Key.GetHashCode() ^ kvp.Value.GetHashCode()));
            return hc;
        }

        #endregion

        /// <summary>
        /// Keys print in decimal and codes by enum name; a null map renders as "&lt;ResponseMap=NA
        /// &gt;".
        /// </summary>
        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("ResponseMap=");
            if(ResponseMap == null)
            {
                objsb.Append("NA");
            } else {
                objsb.Append("{");
                {
                    foreach (KeyValuePair<ulong, ReturnCode_SR> kvp in ResponseMap)
                    {
                        objsb.Append(kvp.Key + "=>");
                        objsb.Append(kvp.Value + " ");
                    }
                }
                objsb.Append("}");
            }
            objsb.Append(" ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // An odd draw from 0 to Int32.MaxValue-1 builds a map and an even one leaves it null,
            // giving roughly equal chances.
            bool isResponseMapOptional = ((rand.Next(0, Int32.MaxValue) % 2) != 0);
            if (isResponseMapOptional)
            {
                ResponseMap = new Dictionary<ulong, ReturnCode_SR>();
                // Up to 999 insertions are made. Repeated random keys overwrite earlier ones, and
                // codes are integers 0 to 99 cast to the enum whether or not they name a member.
                int sizeResponseMap = rand.Next(0, 1000);
                for (int i = 0; i < sizeResponseMap; ++i)
                {
                    ulong key = 0;
                    key = NextUInt64(rand);
                    ReturnCode_SR val = ReturnCode_SR.RC__SUCCESS;
                    val = (ReturnCode_SR)(rand.Next(0, 100));
                    ResponseMap[key] = val;
                }
            }
            else
            {
                ResponseMap = null;
            }
        }
    }
}
