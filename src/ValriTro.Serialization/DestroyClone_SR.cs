using System;
using System.Collections.Generic;
using System.IO;
using System.Text; // for StringBuilder

namespace ValriTro.Serialization
{
    /// <summary> Automatically generated serialization class, do not modify by hand! </summary>
    public class DestroyClone_SR : BaseSerializable
    {
        #region Attributes
        /// <summary>
        /// ID of the mirror to remove
        /// </summary>
        public UInt64 MirrorIdentifier { get; protected set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public DestroyClone_SR()
        {
            // init date members to default values
            MirrorIdentifier = 0;
        }

        /// <summary>
        /// c'tor to initialize all datamembers
        /// </summary>
        public DestroyClone_SR(UInt64 mirrorIdentifier)
        {
            // Zero stays the identifier when the default constructor is used.
            MirrorIdentifier = mirrorIdentifier;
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
            // serialize MirrorIdentifier
            s.Write(string.Format("<{0:X}>", MirrorIdentifier));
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
            // read MirrorIdentifier
            //
            UInt64 tmpMirrorIdentifier = 0;
            // The field is read up to the marker, and its success flag is not checked.
            DeserializeUlong(s, '*', out tmpMirrorIdentifier);
            MirrorIdentifier = tmpMirrorIdentifier;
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
            // At top level '*' means no object, and that throws here.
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
            DestroyClone_SR oAsThisType = (DestroyClone_SR)o;

            //
            // compare MirrorIdentifier
            //
            res = MirrorIdentifier.CompareTo(oAsThisType.MirrorIdentifier);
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
            // sum of all field hash codes
            hash += MirrorIdentifier.GetHashCode();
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

            // add MirrorIdentifier last
            sb.Append("MirrorIdentifier="); sb.Append(MirrorIdentifier.ToString()); sb.Append(" ");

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
            // MirrorIdentifier
            MirrorIdentifier = NextUInt64(rand);
        }
        #endregion
    } //c_DestroyClone_SR
} //ns_Ixdavan
