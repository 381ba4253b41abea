using System;
using System.Collections.Generic;
using System.IO;
using System.Text; // for StringBuilder

namespace ValriTro.Serialization
{
    /// <summary> Automatically generated serialization class, do not modify by hand! </summary>
    public class ReadBackupRsp_SR : BaseSerializable
    {
        #region Attributes
        /// <summary>
        /// Buffer with data up to the size of the 'len' field in a 'ReadBackup_SR' struct
        /// </summary>
        public byte[] Data { get; protected set; }
        /// <summary>
        /// Return code of the API
        /// Depending on the value of this field the consumer should examine the information in 'attributes'
        /// </summary>
        public ReturnCode_SR ReturnCode { get; protected set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public ReadBackupRsp_SR()
        {
            // init date members to default values
            Data = new byte[0];
            // Defaults mirror a response with no data and a success code, so Serialize works
            // without any field being set.
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
        }

        /// <summary>
        /// c'tor to initialize all datamembers
        /// </summary>
        public ReadBackupRsp_SR(byte[] data, ReturnCode_SR returnCode)
        {
            // The array is stored as given, not copied; a null here makes Serialize, CompareTo and
            // GetHashCode throw on Data.Length or Data.GetHashCode.
            Data = data;
            ReturnCode = returnCode;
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
            // serialize Data
            s.Write("[");
            // The byte count goes out in hex before the bytes, e.g. 300 bytes gives "<12C>", so
            // the reader can size the array before reading them.
            s.Write(string.Format("<{0:X}>", Data.Length));
            SerializeByteArray(s, Data);
            s.Write("]");
            // serialize ReturnCode
            s.Write(string.Format("<{0:X}>", (int)ReturnCode));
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
            // read Data
            //
            s.Read(buf, 0, 1); // read List start char
            if (buf[0] != '[') throw new FormatException("List serialization does not start with '['");
            int byteArrayLen;
            // The length is read up to the closing ']' marker; a malformed length aborts the whole
            // read rather than guessing a size.
            if (!DeserializeInt(s, ']', out byteArrayLen)) throw new Exception("Unexpected byte array length format");
            // A length of zero yields an empty array, and the following ']' check still has to
            // pass.
            Data = new byte[byteArrayLen];
            DeserializeToByteArray(s, Data);
            s.Read(buf, 0, 1); // read List end char
            if (buf[0] != ']') throw new FormatException("List serialization does not end with ']'");
            //
            // read ReturnCode
            //
            ReturnCode_SR tmpReturnCode = ReturnCode_SR.RC__SUCCESS;
            // The enum is read as the hex integer written by Serialize, so the field order here
            // must match the write order exactly.
            DeserializeEnum<ReturnCode_SR>(s, '*', out tmpReturnCode);
            ReturnCode = tmpReturnCode;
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
            ReadBackupRsp_SR oAsThisType = (ReadBackupRsp_SR)o;

            //
            // compare Data
            //
            if (Data.Length != oAsThisType.Data.Length)
                return Data.Length - oAsThisType.Data.Length;
            // Lengths were already equal, so the first differing byte decides the order, compared
            // as unsigned values.
            for (int i = 0; i < Data.Length; i++)
            {
                res = Data[i].CompareTo(oAsThisType.Data[i]);
                if (res != 0)
                    return res;
            }
            //
            // compare ReturnCode
            //
            res = ReturnCode.CompareTo(oAsThisType.ReturnCode);
            if (res != 0)
                return res;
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
            // combine all field hash codes
            foreach (byte b in Data)
                hash = unchecked(hash * 31 + b);
            hash += ReturnCode.GetHashCode();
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

            // add Data last, as list/string
            sb.Append("Data="); sb.Append(Data.ToString()); sb.Append(" ");
            // add ReturnCode last
            sb.Append("ReturnCode="); sb.Append(ReturnCode.ToString()); sb.Append(" ");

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
            // Data
            //
            int count = rand.Next(0, 1000);
            Data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                // The upper bound is exclusive, so random bytes run 0 to 254 and never hit 255.
                Data[i] = (byte)rand.Next(0, 255);
            } // d_Data
            // ReturnCode
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
        }
        #endregion
    } //c_ReadBackupRsp_SR
} //ns_Ixdavan
