/*
 * Describes a block range read: a mirror identifier, a 64-bit starting block offset and a 32-bit
 * block count. The fields are written as '<'-wrapped hex values inside an outer pair of angle
 * brackets, and read, in the order mirror, offset, length. CompareTo follows the same order, so
 * ranges on one mirror sort by offset and then by length.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class ReadBackup_SR : BaseSerializable
    {
        public ulong MirrorIdentifier                    { get; protected set; }

        public ulong OffsetBlocks                        { get; protected set; }

        public uint LenBlocks                            { get; protected set; }

        public ReadBackup_SR()
        {
            MirrorIdentifier = 0;
            OffsetBlocks = 0;
            LenBlocks = 0;
        }


        public ReadBackup_SR(ulong mirrorIdentifier, ulong offsetBlocks, uint lenBlocks)
        {
            MirrorIdentifier = mirrorIdentifier;
            OffsetBlocks = offsetBlocks;
            LenBlocks = lenBlocks;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write("<{0:X}>", MirrorIdentifier);

            s.Write("<{0:X}>", OffsetBlocks);

            // Mirror 1, offset 16 and length 8 give the record "<<1><10><8>>".
            s.Write("<{0:X}>", LenBlocks);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // One character decides the outcome: the end marker returns false with all three
            // properties unchanged, '<' continues, and anything else throws.
            s.Read(c, 0, 1);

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

            ulong offsetBlocks = 0;
            DeserializeUlong(s, '*', out offsetBlocks);
            OffsetBlocks = offsetBlocks;

            uint lenBlocks = 0;
            // LenBlocks is 32-bit, so it is read with DeserializeUint while the two fields before
            // it use DeserializeUlong.
            DeserializeUint(s, '*', out lenBlocks);
            LenBlocks = lenBlocks;

            s.Read(c, 0, 1);

            // A record carrying a fourth field fails here, because the character after LenBlocks
            // is then '<' rather than '>'.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            // '*' is passed as the container end, so an absent record at the head of the stream is
            // reported as a FormatException.
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            ReadBackup_SR so = (ReadBackup_SR)o;

            rc = MirrorIdentifier.CompareTo(so.MirrorIdentifier);
            if (rc != 0) return rc;

            // Within one mirror, ranges order by start offset; with equal offsets, the shorter
            // length sorts first.
            rc = OffsetBlocks.CompareTo(so.OffsetBlocks);
            if (rc != 0) return rc;

            rc = LenBlocks.CompareTo(so.LenBlocks);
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
            // The three hashes are summed, and overflow wraps in the default unchecked context.
            // Equal fields always give equal sums, as Equals requires.
            h += MirrorIdentifier.GetHashCode();
            h += OffsetBlocks.GetHashCode();
            h += LenBlocks.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append("OffsetBlocks=");
            // Decimal output: the example above prints as "<MirrorIdentifier=1 OffsetBlocks=16
            // LenBlocks=8 >".
            s.Append(OffsetBlocks.ToString());
            s.Append(" ");
            s.Append("LenBlocks=");
            s.Append(LenBlocks.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        /// <summary>
        /// Fields are filled in declaration order, with LenBlocks drawn from the 32-bit helper to
        /// fit its type.
        /// </summary>
        public override void SetRandom(Random rand)        {
            MirrorIdentifier = NextUInt64(rand);

            OffsetBlocks = NextUInt64(rand);

            LenBlocks = NextUInt32(rand);
        }
    }
}
