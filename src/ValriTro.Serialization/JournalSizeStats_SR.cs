/*
 * Holds two unsigned counters and converts them to and from a bracketed hexadecimal text form in
 * which each value's meaning comes from its position. Equality, ordering, hashing, display text
 * and random filling all walk the two fields in the same order that Serialize and Deserialize use.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class JournalSizeStats_SR : BaseSerializable
    {
        public ulong DecompressedLbs { get; protected set; }
        public ulong CompressedLbs { get; protected set; }
        public JournalSizeStats_SR()
        {
            DecompressedLbs = 0;
            CompressedLbs = 0;
        }

        public JournalSizeStats_SR(ulong decompressedLbs, ulong compressedLbs)
        {
            DecompressedLbs = decompressedLbs;
            CompressedLbs = compressedLbs;
        }

        /// <summary>
        /// For DecompressedLbs 10 and CompressedLbs 4 this writes '&lt;&lt;A&gt;&lt;4&gt;&gt;': an
        /// outer bracket pair around one bracketed hex group per field.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write($"<{DecompressedLbs:X}>");
            s.Write($"<{CompressedLbs:X}>");
            s.Write('>');
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar and throws FormatException
        /// for any other first character except '&lt;' or for a missing closing '&gt;'. Otherwise
        /// it reads DecompressedLbs and then CompressedLbs, in the order Serialize wrote them.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var fch = new char[2];
            s.Read(fch, 0, 1);
            if (fch[0] == containerEndChar) return false;
            if (fch[0] != '<') throw new FormatException("class serialization does not start with '<'");
            
            ulong decompressedLbs;
            DeserializeUlong(s, '*', out decompressedLbs);
            DecompressedLbs = decompressedLbs;
            
            ulong compressedLbs;
            DeserializeUlong(s, '*', out compressedLbs);
            CompressedLbs = compressedLbs;
            
            s.Read(fch, 0, 1);
            if (fch[0] != '>') throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Orders by DecompressedLbs first and uses CompressedLbs only on a tie, so (1, 9) sorts
        /// before (2, 0).
        /// </summary>
        public override int CompareTo(Object o)
        {
            int c;
            var n = (JournalSizeStats_SR)o;
            c = DecompressedLbs.CompareTo(n.DecompressedLbs);
            if (c != 0) return c;
            c = CompressedLbs.CompareTo(n.CompressedLbs);
            if (c != 0) return c;
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Because the sum ignores order, (1, 2) and (2, 1) hash alike; equal instances still
        /// always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            var h = 0;
            h += DecompressedLbs.GetHashCode();
            h += CompressedLbs.GetHashCode();
            return h;
        }

        /// <summary>
        /// For (10, 4) this returns '&lt;DecompressedLbs=10 CompressedLbs=4 &gt;' in decimal, which
        /// Deserialize cannot read back.
        /// </summary>
        public override String ToString()
        {
            var s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("DecompressedLbs=");
            s.Append(DecompressedLbs.ToString());
            s.Append(" ");
            s.Append("CompressedLbs=");
            s.Append(CompressedLbs.ToString());
            s.Append(" ");
            s.Append(">");

            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            DecompressedLbs = NextUInt64(rand);
            CompressedLbs = NextUInt64(rand);
        }
    }
}
