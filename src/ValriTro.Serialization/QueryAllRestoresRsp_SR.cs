using System;
using System.Collections.Generic;
using System.IO;
using System.Text; // for StringBuilder

namespace ValriTro.Serialization
{
    /// <summary> Automatically generated serialization class, do not modify by hand! </summary>
    public class QueryAllRestoresRsp_SR : BaseSerializable
    {
        #region Attributes
        public List<RestoreInfo_SR> RestoresInfo { get; protected set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public QueryAllRestoresRsp_SR()
        {
            // init date members to default values
            RestoresInfo = new List<RestoreInfo_SR>();
        }

        /// <summary>
        /// c'tor to initialize all datamembers
        /// </summary>
        public QueryAllRestoresRsp_SR(List<RestoreInfo_SR> restoresInfo)
        {
            // The list is stored by reference, so adding to the caller's list afterwards changes
            // this message.
            RestoresInfo = restoresInfo;
        }
        #endregion
        #region Serialization methods
        /// <summary>
        /// Serialization method
        /// </summary>
        /// <param name="s">output StreamWriter where the object will be written</param>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // serialize RestoresInfo
            s.Write("[");
            // Items are written back to back with no count; the reader finds the end by the
            // closing ']'.
            for (int i = 0; i < RestoresInfo.Count; i++)
            {
                RestoresInfo[i].Serialize(s);
            } //d_RestoresInfo
            s.Write("]");
            s.Write(">");
        }
        /// <summary>
        /// Deserialization method
        /// </summary>
        /// <param name="s">input StreamReader from where the object will be read</param>
        /// <param name="containerEndChar">termination char of the object</param>
        /// <returns>true if read object, false if end char was seen</returns>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buf = new char[2];
            // read class begin char, or the end of the list
            s.Read(buf, 0, 1);
            if (buf[0] == containerEndChar) // empty object
                return false;
            if (buf[0] != ('<')) // must be class indicator
                throw new FormatException("class serialization does not start with '<'");
            //
            // read RestoresInfo
            //
            if (this.RestoresInfo.Count > 0)
                throw new FormatException("RestoresInfo is not empty");
            s.Read(buf, 0, 1); // read List start char
            if (buf[0] != '[') throw new FormatException("List serialization does not start with '['");
            for (; ; )
            {
                RestoreInfo_SR e_RestoresInfo = new RestoreInfo_SR();
                // With ']' as the end marker, each item read returns false once the list closes,
                // and that ']' is consumed by it.
                bool b_RestoresInfo = e_RestoresInfo.Deserialize(s, ']');
                if (b_RestoresInfo)
                {
                    RestoresInfo.Add(e_RestoresInfo);
                }
                else break;
            } //e_RestoresInfo
            // read class end char
            s.Read(buf, 0, 1);
            if (buf[0] != '>') // must be class terminator
                throw new FormatException("class serialization does not end with '>'");
            return true; // methods' success indicator
        }
        /// <summary>
        /// Deserialization method
        /// </summary>
        /// <param name="s">input StreamReader from where the object will be read</param>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }
        #endregion
        #region Operators
        /// <summary>
        /// CompareTo (operator < reverse engineered)
        /// </summary>
        /// <param name="o">the object to compare to</param>
        /// <returns>-1 if this is smaller, 0 if equal, 1 if this is bigger</returns>
        public override int CompareTo(object o)
        {
            int res;
            // convert the object to be compared to 'this' type
            QueryAllRestoresRsp_SR oAsThisType = (QueryAllRestoresRsp_SR)o;

            //
            // compare RestoresInfo
            //
            if (RestoresInfo.Count != oAsThisType.RestoresInfo.Count)
                return RestoresInfo.Count - oAsThisType.RestoresInfo.Count;
            for (int i = 0; i < RestoresInfo.Count; i++)
            {
                res = RestoresInfo[i].CompareTo(oAsThisType.RestoresInfo[i]);
                if (res != 0)
                    return res;
            }
            return 0;
        }
        /// <summary>
        /// Object equality operator
        /// </summary>
        /// <param name="obj">the object to compare to</param>
        /// <returns>true if equal, false if not</returns>
        public override bool Equals(object obj)
        {
            // if null or not same type, exit returning false
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
                return (CompareTo(obj) == 0);
        }
        /// <summary>
        /// GetHashCode for automatic Dictionary (used by ObjectSet) 
        /// inclusion based on the values of the fields
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            int hash = 0;
            // sum of all field hash codes
            for (int i = 0; i < RestoresInfo.Count; i++)
                hash += RestoresInfo[i].GetHashCode();
            return hash;
        }
        #endregion
        #region Misc
        /// <summary>
        /// ToString method handles all data types
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // start with '<'
            sb.Append("<");

            // add RestoresInfo last, as list/string
            sb.Append("RestoresInfo="); sb.Append("[");
            for (int i = 0; i < RestoresInfo.Count; i++)
            {
                // Each item adds its own text followed by a space, so large lists make long
                // strings.
                sb.Append(RestoresInfo[i] + " ");
            }
            sb.Append("]"); sb.Append(" ");

            // finish with '>'
            sb.Append(">");
            return sb.ToString();
        }
        /// <summary>
        /// Init all data fields from a given System.Random, primarily for unit testing
        /// </summary>
        /// <param name="rand"></param>
        public override void SetRandom(Random rand)
        {
            //
            // RestoresInfo
            //
            int count = rand.Next(0, 1000);
            // Items are appended, so calling this on a filled object grows the list rather than
            // replacing it.
            for (int i = 0; i < count; i++)
            {
                RestoreInfo_SR restoresInfo_SR = new RestoreInfo_SR();
                restoresInfo_SR.SetRandom(rand);
                RestoresInfo.Add(restoresInfo_SR);
            }
        }
        #endregion
    } //c_QueryAllRestoresRsp_SR
} //ns_Ixdavan
