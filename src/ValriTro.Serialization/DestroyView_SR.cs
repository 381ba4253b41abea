/*
 * Carries one 64-bit mirror identifier in the bracketed text form. Serialize writes "<", then the
 * hex value in its own brackets, then ">"; Deserialize checks the opening bracket, reads the value
 * and checks the closing one. Ordering, equality and hashing all rest on that single value.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class DestroyView_SR : BaseSerializable
    {
        public ulong MirrorIdentifier                    { get; protected set; }

        public DestroyView_SR()
        {
            MirrorIdentifier = 0;
        }


        public DestroyView_SR(ulong mirrorIdentifier)
        {
            MirrorIdentifier = mirrorIdentifier;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Hex without padding: MirrorIdentifier 3000 serializes as "<<BB8>>".
            s.Write("<{0:X}>", MirrorIdentifier);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

            // Returns false with MirrorIdentifier unchanged when the first character is the
            // container end marker. This is how a caller tells an absent record from a malformed
            // one, which throws instead.
            if (c[0] == containerEndChar)
            {
                return (false);
            }
            else if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            ulong mirrorIdentifier = 0;
            DeserializeUlong(s, '*', out mirrorIdentifier);
            MirrorIdentifier = mirrorIdentifier;

            s.Read(c, 0, 1);

            // Any character other than '>' after the value, such as the '<' of a second field,
            // throws here.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // With '*' as the end marker, a stream starting with '*' makes this throw rather than
            // return quietly.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            // The cast throws on an object of another type; Equals checks the type first, so it
            // never gets that far.
            DestroyView_SR so = (DestroyView_SR)o;

            rc = MirrorIdentifier.CompareTo(so.MirrorIdentifier);
            if (rc != 0) return rc;

            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int h = 0;
            // The hash is just the hash of the single ulong, so equal identifiers always hash
            // alike.
            h += MirrorIdentifier.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            // Decimal here: 3000 prints as "<MirrorIdentifier=3000 >", not BB8.
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);
        }
    }
}
