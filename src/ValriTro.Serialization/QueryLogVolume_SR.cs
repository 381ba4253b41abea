/*
 * Holds one 64-bit volume identifier and moves it through the same bracketed text format as the
 * other serializable classes. Serialize writes it as hexadecimal, the bool Deserialize overload
 * reads it back through the base class DeserializeUlong, and the parameterless overload wraps that
 * call with '*' as the end char. Comparison, equality and hashing all reduce to the identifier
 * alone.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
    public class QueryLogVolume_SR : BaseSerializable
    {
        // Public properties
        public UInt64 VolumeIdentifier { get; protected set; }

        // Constructor: Create a new empty instance
        public QueryLogVolume_SR()
        {
            VolumeIdentifier = 0;
        }

        // Constructor: Create a new instance from values
        public QueryLogVolume_SR(UInt64 volumeIdentifier)
        {
            this.VolumeIdentifier = volumeIdentifier;
        }

        // Serialization of the instance
        // Synchronous function
        // Throws: IOException
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            // The identifier is written as uppercase hex inside its own brackets, so 31 comes out
            // as "<<1F>>" once the outer class brackets are added, and the default 0 comes out as
            // "<<0>>".
            s.Write(String.Format("<{0:X}>", this.VolumeIdentifier));

            s.Write(">");
        }

        // Deserialization of the instance
        // return false if containerEndChar is next (caller handles it)
        // Throws: FormatException
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] chars = new char[2];
            s.Read(chars, 0, 1);
            // Returning false instead of throwing lets a containing list or dictionary loop stop
            // when its closing char appears where an element would begin.
            if (chars[0] == containerEndChar)
            {
                return false;
            }
            if (chars[0] != '<') // class starts with '<'
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 refVolumeIdentifier = 0;
            DeserializeUlong(s, '*', out refVolumeIdentifier);
            VolumeIdentifier = refVolumeIdentifier;

            s.Read(chars, 0, 1);
            // chars still holds '<' from the opening read, so if the stream has already ended this
            // check fails instead of passing by accident.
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

            QueryLogVolume_SR other = (QueryLogVolume_SR)o;

            // Compares numerically as unsigned, so 0xFF sorts before 0x100 even though the text
            // "FF" would sort after "100".
            cmp = this.VolumeIdentifier.CompareTo(other.VolumeIdentifier);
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
            hash += this.VolumeIdentifier.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            // ToString prints decimal, unlike the hex used on the stream, so an identifier of 31
            // shows as "<VolumeIdentifier=31 >".
            sb.Append("VolumeIdentifier="); sb.Append(this.VolumeIdentifier.ToString()); sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            this.VolumeIdentifier = NextUInt64(rand);
        }

    }
}
