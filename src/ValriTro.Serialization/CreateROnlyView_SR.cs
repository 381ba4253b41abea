/*
 * Carries a view handle, two 64-bit identifiers and a 32-bit flags word. They are written as
 * '<'-wrapped uppercase hex fields inside an outer pair of angle brackets and read back in the
 * same order. The two-argument Deserialize uses the first character to tell an absent record from
 * a malformed one, while the one-argument form treats an absent record as an error. CompareTo
 * orders on the four fields in declaration order, and Equals and GetHashCode are built on the same
 * fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CreateROnlyView_SR : BaseSerializable
    {
        public ulong ViewHandle                          { get; protected set; }

        public ulong MirrorIdentifier                    { get; protected set; }

        public ulong CheckpointIdentifier                { get; protected set; }

        public uint Flags                                { get; protected set; }

        public CreateROnlyView_SR()
        {
            ViewHandle = 0;
            MirrorIdentifier = 0;
            CheckpointIdentifier = 0;
            Flags = 0;
        }


        public CreateROnlyView_SR(ulong viewHandle, ulong mirrorIdentifier, ulong checkpointIdentifier, uint flags)
        {
            ViewHandle = viewHandle;
            MirrorIdentifier = mirrorIdentifier;
            CheckpointIdentifier = checkpointIdentifier;
            Flags = flags;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The four fields go out in a fixed order: handle 1, mirror 2, checkpoint 3 and flags
            // 10 serialize as "<<1><2><3><A>>".
            s.Write("<{0:X}>", ViewHandle);

            s.Write("<{0:X}>", MirrorIdentifier);

            s.Write("<{0:X}>", CheckpointIdentifier);

            s.Write("<{0:X}>", Flags);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // Only one character is consumed here, and that character decides whether a record is
            // present at all.
            s.Read(c, 0, 1);

            // When false is returned, the end marker has already been consumed and all four
            // properties keep their earlier values.
            if (c[0] == containerEndChar)
            {
                return (false);
            }
            else if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            ulong viewHandle = 0;
            DeserializeUlong(s, '*', out viewHandle);
            ViewHandle = viewHandle;

            ulong mirrorIdentifier = 0;
            DeserializeUlong(s, '*', out mirrorIdentifier);
            MirrorIdentifier = mirrorIdentifier;

            ulong checkpointIdentifier = 0;
            DeserializeUlong(s, '*', out checkpointIdentifier);
            CheckpointIdentifier = checkpointIdentifier;

            uint flags = 0;
            // Flags is a uint, so it is read through DeserializeUint rather than DeserializeUlong;
            // changing its type means changing this call, the field order in Serialize and
            // SetRandom together.
            DeserializeUint(s, '*', out flags);
            Flags = flags;

            s.Read(c, 0, 1);

            // A record with an extra trailing field fails here, because the next character is then
            // '<' rather than '>'.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // This passes '*' as the container end, so a lone '*' at the head of the stream
            // becomes a FormatException instead of a false result.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            CreateROnlyView_SR so = (CreateROnlyView_SR)o;

            // Comparison is lexicographic. Only when ViewHandle ties does MirrorIdentifier decide,
            // then CheckpointIdentifier, then Flags.
            rc = ViewHandle.CompareTo(so.ViewHandle);
            if (rc != 0) return rc;

            rc = MirrorIdentifier.CompareTo(so.MirrorIdentifier);
            if (rc != 0) return rc;

            rc = CheckpointIdentifier.CompareTo(so.CheckpointIdentifier);
            if (rc != 0) return rc;

            rc = Flags.CompareTo(so.Flags);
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
            // This sums the four field hashes, and overflow wraps in the default unchecked
            // context. Equal field values still always give equal sums, which keeps the hash
            // consistent with Equals.
            h += ViewHandle.GetHashCode();
            h += MirrorIdentifier.GetHashCode();
            h += CheckpointIdentifier.GetHashCode();
            h += Flags.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("ViewHandle=");
            // Values print in decimal here while Serialize writes hex, so this string is meant for
            // reading and is not the parseable form.
            s.Append(ViewHandle.ToString());
            s.Append(" ");
            s.Append("MirrorIdentifier=");
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append("CheckpointIdentifier=");
            s.Append(CheckpointIdentifier.ToString());
            s.Append(" ");
            s.Append("Flags=");
            s.Append(Flags.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            ViewHandle = NextUInt64(rand);

            MirrorIdentifier = NextUInt64(rand);

            CheckpointIdentifier = NextUInt64(rand);

            // Flags is drawn with NextUInt32 to match its 32-bit type, after the three 64-bit
            // fields in declaration order.
            Flags = NextUInt32(rand);
        }
    }
}
