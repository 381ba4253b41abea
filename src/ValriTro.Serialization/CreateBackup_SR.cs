/*
 * Holds two 64-bit identifiers and converts them to and from a bracketed text form. Serialize
 * writes an outer '<', then each field as '<' plus uppercase hex plus '>', then a closing '>'.
 * Deserialize reads the same fields back in the same order. CompareTo, Equals and GetHashCode all
 * use the same two fields, so instances with equal values compare, test and hash alike.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CreateBackup_SR : BaseSerializable
    {
        public ulong MirrorIdentifier                    { get; protected set; }

        public ulong CheckpointIdentifier                { get; protected set; }

        public CreateBackup_SR()
        {
            MirrorIdentifier = 0;
            CheckpointIdentifier = 0;
        }


        public CreateBackup_SR(ulong mirrorIdentifier, ulong checkpointIdentifier)
        {
            MirrorIdentifier = mirrorIdentifier;
            CheckpointIdentifier = checkpointIdentifier;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Hex is written without padding, so MirrorIdentifier 255 and CheckpointIdentifier
            // 4096 give the whole record "<<FF><1000>>".
            s.Write("<{0:X}>", MirrorIdentifier);

            s.Write("<{0:X}>", CheckpointIdentifier);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // The count returned by Read is not checked. At end of stream nothing is written, so
            // c[0] keeps the '\0' of the new array and the start check below throws unless
            // containerEndChar is '\0'.
            s.Read(c, 0, 1);

            // Finding containerEndChar instead of '<' reports that no record is present and leaves
            // both properties unchanged.
            if (c[0] == containerEndChar)
            {
                return (false);
            }
            else if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            ulong mirrorIdentifier = 0;
            // The text carries no field names, so fields must be read in exactly the order
            // Serialize writes them.
            DeserializeUlong(s, '*', out mirrorIdentifier);
            MirrorIdentifier = mirrorIdentifier;

            ulong checkpointIdentifier = 0;
            DeserializeUlong(s, '*', out checkpointIdentifier);
            CheckpointIdentifier = checkpointIdentifier;

            s.Read(c, 0, 1);

            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // With '*' as the end marker, a leading '*' makes the record count as absent, and this
            // overload turns that into a FormatException.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            // A null o passes the cast and then fails on the property access; an object of another
            // type fails the cast with InvalidCastException.
            CreateBackup_SR so = (CreateBackup_SR)o;

            // MirrorIdentifier decides first; CheckpointIdentifier only breaks ties.
            rc = MirrorIdentifier.CompareTo(so.MirrorIdentifier);
            if (rc != 0) return rc;

            rc = CheckpointIdentifier.CompareTo(so.CheckpointIdentifier);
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
            // Addition ignores which field a value came from, so (1, 2) and (2, 1) hash alike and
            // only Equals tells them apart.
            h += MirrorIdentifier.GetHashCode();
            h += CheckpointIdentifier.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            // Values print in decimal, unlike the hex wire form: 255 and 4096 give
            // "<MirrorIdentifier=255 CheckpointIdentifier=4096 >".
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append("CheckpointIdentifier=");
            s.Append(CheckpointIdentifier.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);

            CheckpointIdentifier = NextUInt64(rand);
        }
    }
}
