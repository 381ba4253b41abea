/*
 * Carries only a mirror identifier, written as one hex field inside an outer pair of angle
 * brackets and read back with the same start and end checks as the other records. Comparison,
 * equality and hashing all depend on that single value.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SwitchTestViewToPromoteView_SR : BaseSerializable
    {
        public ulong MirrorIdentifier                    { get; protected set; }

        public SwitchTestViewToPromoteView_SR()
        {
            MirrorIdentifier = 0;
        }


        public SwitchTestViewToPromoteView_SR(ulong mirrorIdentifier)
        {
            MirrorIdentifier = mirrorIdentifier;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Even a zero identifier writes a digit: MirrorIdentifier 0 gives "<<0>>".
            s.Write("<{0:X}>", MirrorIdentifier);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

            // The end marker in place of '<' means no record; false is returned and
            // MirrorIdentifier keeps its previous value.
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

            // Only '>' may follow the value, so a record with extra fields throws here.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // '*' is the end marker here, so a leading '*' produces a FormatException from this
            // overload.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            // A null o passes the cast and then fails when its MirrorIdentifier is read.
            SwitchTestViewToPromoteView_SR so = (SwitchTestViewToPromoteView_SR)o;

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
            // The hash equals that of the single ulong, which keeps it consistent with Equals.
            h += MirrorIdentifier.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            // The value is shown in decimal, unlike the hex used by Serialize.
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
