using System;
using System.Collections.Generic;
using System.IO;
using System.Text; // for StringBuilder

namespace ValriTro.Serialization
{
    /// <summary> Automatically generated serialization class, do not modify by hand! </summary>
    public class WriteRestore_SR : BaseSerializable
    {
        #region Attributes
        /// <summary>
        /// the volume ID (returned from CreateRestore API)
        /// </summary>
        public UInt64 RestoreVolumeIdentifier { get; protected set; }
        /// <summary>
        /// Offset and length are counted in blocks, while Data is counted in bytes; nothing here
        /// checks that they agree.
        /// </summary>
        public UInt64 OffsetBlocks { get; protected set; }
        public UInt32 LenBlocks { get; protected set; }
        public byte[] Data { get; protected set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public WriteRestore_SR()
        {
            // init date members to default values
            RestoreVolumeIdentifier = 0;
            OffsetBlocks = 0;
            LenBlocks = 0;
            Data = new byte[0];
        }

        /// <summary>
        /// c'tor to initialize all datamembers
        /// </summary>
        public WriteRestore_SR(UInt64 restoreVolumeIdentifier, UInt64 offsetBlocks, UInt32 lenBlocks, byte[] data)
        {
            RestoreVolumeIdentifier = restoreVolumeIdentifier;
            OffsetBlocks = offsetBlocks;
            LenBlocks = lenBlocks;
            // The byte array is stored by reference; a null array fails later in Serialize and
            // CompareTo.
            Data = data;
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
            // serialize RestoreVolumeIdentifier
            s.Write(string.Format("<{0:X}>", RestoreVolumeIdentifier));
            // serialize OffsetBlocks
            s.Write(string.Format("<{0:X}>", OffsetBlocks));
            // serialize LenBlocks
            s.Write(string.Format("<{0:X}>", LenBlocks));
            // serialize Data
            s.Write("[");
            // Fields are written in a fixed order of identifier, offset, length, then data, which
            // the reader depends on.
            s.Write(string.Format("<{0:X}>", Data.Length));
            SerializeByteArray(s, Data);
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
            // read RestoreVolumeIdentifier
            //
            UInt64 tmpRestoreVolumeIdentifier = 0;
            DeserializeUlong(s, '*', out tmpRestoreVolumeIdentifier);
            RestoreVolumeIdentifier = tmpRestoreVolumeIdentifier;
            //
            // read OffsetBlocks
            //
            UInt64 tmpOffsetBlocks = 0;
            DeserializeUlong(s, '*', out tmpOffsetBlocks);
            OffsetBlocks = tmpOffsetBlocks;
            //
            // read LenBlocks
            //
            UInt32 tmpLenBlocks = 0;
            // The length is read as a 32-bit value, matching the UInt32 property, while the offset
            // uses the 64-bit reader.
            DeserializeUint(s, '*', out tmpLenBlocks);
            LenBlocks = tmpLenBlocks;
            //
            // read Data
            //
            s.Read(buf, 0, 1); // read List start char
            if (buf[0] != '[') throw new FormatException("List serialization does not start with '['");
            int byteArrayLen;
            // This is the byte count of Data, not LenBlocks, which was read separately just
            // before.
            if (!DeserializeInt(s, ']', out byteArrayLen)) throw new Exception("Unexpected byte array length format");
            Data = new byte[byteArrayLen];
            DeserializeToByteArray(s, Data);
            s.Read(buf, 0, 1); // read List end char
            if (buf[0] != ']') throw new FormatException("List serialization does not end with ']'");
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
            WriteRestore_SR oAsThisType = (WriteRestore_SR)o;

            //
            // compare RestoreVolumeIdentifier
            //
            res = RestoreVolumeIdentifier.CompareTo(oAsThisType.RestoreVolumeIdentifier);
            if (res != 0)
                return res;
            //
            // compare OffsetBlocks
            //
            res = OffsetBlocks.CompareTo(oAsThisType.OffsetBlocks);
            if (res != 0)
                return res;
            //
            // compare LenBlocks
            //
            res = LenBlocks.CompareTo(oAsThisType.LenBlocks);
            if (res != 0)
                return res;
            //
            // compare Data
            //
            if (Data.Length != oAsThisType.Data.Length)
                return Data.Length - oAsThisType.Data.Length;
            for (int i = 0; i < Data.Length; i++)
            {
                res = Data[i].CompareTo(oAsThisType.Data[i]);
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
            hash += RestoreVolumeIdentifier.GetHashCode();
            hash += OffsetBlocks.GetHashCode();
            hash += LenBlocks.GetHashCode();
            // The array's contents are hashed, so equal messages that hold separate arrays get the
            // same sum.
            int dataHash = 0;
            unchecked { foreach (byte b in Data) dataHash = dataHash * 31 + b; }
            hash += dataHash;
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

            // add RestoreVolumeIdentifier last
            sb.Append("RestoreVolumeIdentifier="); sb.Append(RestoreVolumeIdentifier.ToString()); sb.Append(" ");
            // add OffsetBlocks last
            sb.Append("OffsetBlocks="); sb.Append(OffsetBlocks.ToString()); sb.Append(" ");
            // add LenBlocks last
            sb.Append("LenBlocks="); sb.Append(LenBlocks.ToString()); sb.Append(" ");
            // add Data last, as list/string
            sb.Append("Data="); sb.Append(Data.ToString()); sb.Append(" ");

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
            // RestoreVolumeIdentifier
            RestoreVolumeIdentifier = NextUInt64(rand);
            // OffsetBlocks
            OffsetBlocks = NextUInt64(rand);
            // LenBlocks
            LenBlocks = NextUInt32(rand);
            //
            // Data
            //
            int count = rand.Next(0, 1000);
            Data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                // Each byte comes from the range 0 to 254, since the upper bound is exclusive.
                Data[i] = (byte)rand.Next(0, 255);
            } // d_Data
        }
        #endregion
    } //c_WriteRestore_SR
} //ns_Ixdavan
