/*
 * Wraps a single VolumeStatusV2_SR so it can be written to and read from a text stream in the
 * bracketed BaseSerializable format, compared, hashed, printed and filled with random data. Every
 * operation hands off to the wrapped status, and Serialize, CompareTo, GetHashCode, ToString and
 * SetRandom all dereference it, so it must be non-null. The parameterless Deserialize calls the
 * bool overload with '*' and turns a false result into a FormatException.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
    public class QueryLogVolumeV2Rsp_SR : BaseSerializable
    {
        // Public properties
        public VolumeStatusV2_SR VolumeStatus { get; protected set; }

        // Constructor: Create a new empty instance
        public QueryLogVolumeV2Rsp_SR()
        {
            VolumeStatus= new VolumeStatusV2_SR();
        }

        // Constructor: Create a new instance from values
        public QueryLogVolumeV2Rsp_SR(VolumeStatusV2_SR volumeStatus)
        {
            // Stores the caller's reference, so later changes made through that reference show in
            // this instance; passing null makes the other members throw as soon as they touch
            // VolumeStatus.
            this.VolumeStatus = volumeStatus;
        }

        // Serialization of the instance
        // Synchronous function
        // Throws: IOException
        public override void Serialize(StreamWriter s)
        {
            // The output is '<', then whatever VolumeStatus writes, then '>', which is the exact
            // shape the bool Deserialize overload checks for.
            s.Write("<");

            VolumeStatus.Serialize(s);

            s.Write(">");
        }

        // Deserialization of the instance
        // return false if containerEndChar is next (caller handles it)
        // Throws: FormatException
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] chars = new char[2];
            // Only chars[0] is used. At end of stream Read returns 0 and leaves the buffer
            // unchanged, so the initial '\0' fails the '<' test and a FormatException follows.
            s.Read(chars, 0, 1);
            if (chars[0] == containerEndChar)
            {
                return false;
            }
            if (chars[0] != '<') // class starts with '<'
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            VolumeStatusV2_SR refVolumeStatus= new VolumeStatusV2_SR();
            refVolumeStatus.Deserialize(s,'*');
            // The property is replaced only after the nested read returns, so an exception inside
            // it keeps the earlier status; a bad closing '>' below still throws after the
            // replacement.
            VolumeStatus = refVolumeStatus;

            s.Read(chars, 0, 1);
            if (chars[0] != '>') // class ends with '>'
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }


        // Comparison function for objects implementing this interface.
        public override int CompareTo(Object o)
        {
            int cmp;

            // An object of another type throws InvalidCastException here, and null throws
            // NullReferenceException on the next line; Equals checks the type first, so it never
            // reaches either case.
            QueryLogVolumeV2Rsp_SR other = (QueryLogVolumeV2Rsp_SR)o;

            cmp = this.VolumeStatus.CompareTo(other.VolumeStatus);
            if (cmp != 0) return cmp;

            return 0;
        }

        // Equals comparison
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (this.CompareTo(obj) == 0);
        }

        // Hash Code
        public override int GetHashCode()
        {
            int hash = 0;
            hash += this.VolumeStatus.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeStatus="); sb.Append(this.VolumeStatus.ToString()); sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            this.VolumeStatus.SetRandom(rand);
        }

    }
}
