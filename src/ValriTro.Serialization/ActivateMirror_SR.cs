/*
 * Wraps a single mirror identifier and converts it to and from the bracketed hex text form.
 * Comparison, equality, hashing, a readable dump and random filling are all built on that one
 * value. For identifier 255, Serialize writes "<<FF>>" and Deserialize reads the same three parts
 * back in order.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class ActivateMirror_SR : BaseSerializable
    {
        public UInt64 MirrorIdentifier { get; protected set; }
        public ActivateMirror_SR()
        {
            MirrorIdentifier = 0;
        }
        public ActivateMirror_SR(UInt64 mirrorIdentifier)
        {
            MirrorIdentifier = mirrorIdentifier;
        }
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", MirrorIdentifier));
            s.Write(">");
        }
        /// <summary>
        /// Returns false after reading only one character when that character is containerEndChar,
        /// so an enclosing list can stop on it. Otherwise the text must be '&lt;', the hex value,
        /// then '&gt;', or a FormatException is thrown.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];
            s.Read(buffer, 0, 1);

            if (buffer[0] == containerEndChar)
            {
                return false;
            }
            
            if (buffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 field_MirrorIdentifier = 0;
            DeserializeUlong(s, '*', out field_MirrorIdentifier);
            MirrorIdentifier = field_MirrorIdentifier;

            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        /// <summary>
        /// Standalone entry point: a false result means the text began with '*', which is reported
        /// as a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Equal identifiers give 0. The cast throws InvalidCastException if o is not this type.
        /// </summary>
        public override int CompareTo(object o)
        {
            ActivateMirror_SR obj = (ActivateMirror_SR)o;
            int result;

            result = MirrorIdentifier.CompareTo(obj.MirrorIdentifier);
            if (result != 0) return result;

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
        /// <summary>
        /// The hash depends only on MirrorIdentifier, matching Equals, which compares only that
        /// value.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            hashCode += MirrorIdentifier.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Output is decimal, e.g. "&lt;MirrorIdentifier=255 &gt;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("MirrorIdentifier=");
            builder.Append(MirrorIdentifier.ToString());
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);
        }

    }
}
