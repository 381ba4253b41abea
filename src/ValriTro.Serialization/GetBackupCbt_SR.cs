/*
 * Holds a single 64-bit MirrorIdentifier and converts it to and from a bracketed text form: '<',
 * then '<HEX>', then '>', so an identifier of 26 serializes as <<1A>>. The bool Deserialize
 * returns false when the first character equals the caller's end character, and throws
 * FormatException on any other wrong opening or closing character. The parameterless Deserialize
 * passes '*' and turns a false result into an exception. Comparison, equality and hashing all come
 * from MirrorIdentifier alone.
 */
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetBackupCbt_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public GetBackupCbt_SR()
        {
            MirrorIdentifier = 0;
        }

        public GetBackupCbt_SR(ulong mirrorIdentifier)
        {
            MirrorIdentifier = mirrorIdentifier;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            s.Write(string.Format("<{0:X}>", MirrorIdentifier));

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            // This one character decides the path: containerEndChar returns false, '<' continues,
            // and anything else throws.
            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            ulong tmpMirrorIdentifier = 0;
            DeserializeUlong(s, '*', out tmpMirrorIdentifier);
            MirrorIdentifier = tmpMirrorIdentifier;

            // After the identifier, the next character must be '>'. Any text after it stays in the
            // stream for the caller to read.
            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            GetBackupCbt_SR other = (GetBackupCbt_SR)o;


            ret = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (ret != 0)
                return ret;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // Equality requires the same runtime type, so an instance of a derived type never
            // equals a base instance, even when the identifiers match.
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += MirrorIdentifier.GetHashCode();


            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");


            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);

        }
    }
}
