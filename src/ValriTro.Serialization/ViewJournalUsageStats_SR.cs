/*
 * Holds five unsigned read statistics and converts them to and from a positional, bracketed
 * hexadecimal text form. Serialize and Deserialize must list the fields in the same order, and
 * CompareTo, GetHashCode, ToString and SetRandom walk them in that order too. Adding or moving a
 * field therefore means changing every method. Two instances are equal when they have the exact
 * same type and CompareTo returns zero.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class ViewJournalUsageStats_SR : BaseSerializable
    {
        public ulong TotalBytesRead { get; protected set; }
        public ulong TotalIosRead { get; protected set; }
        public ulong CompressedBytesRead { get; protected set; }
        public ulong DecompressedBytesSize { get; protected set; }
        public ulong CompressedIosRead { get; protected set; }
        public ViewJournalUsageStats_SR()
        {
            TotalBytesRead = 0;
            TotalIosRead = 0;
            CompressedBytesRead = 0;
            DecompressedBytesSize = 0;
            CompressedIosRead = 0;
        }

        public ViewJournalUsageStats_SR(ulong totalBytesRead, ulong totalIosRead, ulong compressedBytesRead, ulong decompressedBytesSize, ulong compressedIosRead)
        {
            TotalBytesRead = totalBytesRead;
            TotalIosRead = totalIosRead;
            CompressedBytesRead = compressedBytesRead;
            DecompressedBytesSize = decompressedBytesSize;
            CompressedIosRead = compressedIosRead;
        }

        /// <summary>
        /// Writes '&lt;', then '&lt;' hex '&gt;' for each field, then '&gt;'. The values 4096, 2,
        /// 1000, 4096 and 1 give '&lt;&lt;1000&gt;&lt;2&gt;&lt;3E8&gt;&lt;1000&gt;&lt;1&gt;&gt;',
        /// where the same text appears in two places and only its position tells the two fields
        /// apart.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write($"<{TotalBytesRead:X}>");
            s.Write($"<{TotalIosRead:X}>");
            s.Write($"<{CompressedBytesRead:X}>");
            s.Write($"<{DecompressedBytesSize:X}>");
            s.Write($"<{CompressedIosRead:X}>");
            s.Write('>');
        }

        /// <summary>
        /// Reads the first character: containerEndChar gives false, and anything other than '&lt;'
        /// throws FormatException. The five values are then read in serialization order and the
        /// closing '&gt;' is checked. At end of stream Read leaves the earlier '&lt;' in fch[0], so
        /// that check fails.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var fch = new char[2];
            s.Read(fch, 0, 1);
            if (fch[0] == containerEndChar) return false;
            if (fch[0] != '<') throw new FormatException("class serialization does not start with '<'");
            
            ulong totalBytesRead;
            DeserializeUlong(s, '*', out totalBytesRead);
            TotalBytesRead = totalBytesRead;
            
            ulong totalIosRead;
            DeserializeUlong(s, '*', out totalIosRead);
            TotalIosRead = totalIosRead;
            
            ulong compressedBytesRead;
            DeserializeUlong(s, '*', out compressedBytesRead);
            CompressedBytesRead = compressedBytesRead;
            
            ulong decompressedBytesSize;
            DeserializeUlong(s, '*', out decompressedBytesSize);
            DecompressedBytesSize = decompressedBytesSize;
            
            ulong compressedIosRead;
            DeserializeUlong(s, '*', out compressedIosRead);
            CompressedIosRead = compressedIosRead;
            
            s.Read(fch, 0, 1);
            if (fch[0] != '>') throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        /// <summary>
        /// Uses '*' as the end character, so input starting with '*' is rejected with
        /// FormatException instead of returning false.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Compares TotalBytesRead first and moves to each later field only on a tie, returning
        /// zero only when all five match. The direct cast means o must be this type or derived from
        /// it.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int c;
            var n = (ViewJournalUsageStats_SR)o;
            c = TotalBytesRead.CompareTo(n.TotalBytesRead);
            if (c != 0) return c;
            c = TotalIosRead.CompareTo(n.TotalIosRead);
            if (c != 0) return c;
            c = CompressedBytesRead.CompareTo(n.CompressedBytesRead);
            if (c != 0) return c;
            c = DecompressedBytesSize.CompareTo(n.DecompressedBytesSize);
            if (c != 0) return c;
            c = CompressedIosRead.CompareTo(n.CompressedIosRead);
            if (c != 0) return c;
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the field hashes, so equal instances get equal sums, although different instances
        /// can still collide.
        /// </summary>
        public override int GetHashCode()
        {
            var h = 0;
            h += TotalBytesRead.GetHashCode();
            h += TotalIosRead.GetHashCode();
            h += CompressedBytesRead.GetHashCode();
            h += DecompressedBytesSize.GetHashCode();
            h += CompressedIosRead.GetHashCode();
            return h;
        }

        /// <summary>
        /// Produces decimal 'Name=value ' pairs inside angle brackets, with a trailing space before
        /// '&gt;'. The output differs from the hex form of Serialize and does not round-trip
        /// through Deserialize.
        /// </summary>
        public override String ToString()
        {
            var s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("TotalBytesRead=");
            s.Append(TotalBytesRead.ToString());
            s.Append(" ");
            s.Append("TotalIosRead=");
            s.Append(TotalIosRead.ToString());
            s.Append(" ");
            s.Append("CompressedBytesRead=");
            s.Append(CompressedBytesRead.ToString());
            s.Append(" ");
            s.Append("DecompressedBytesSize=");
            s.Append(DecompressedBytesSize.ToString());
            s.Append(" ");
            s.Append("CompressedIosRead=");
            s.Append(CompressedIosRead.ToString());
            s.Append(" ");
            s.Append(">");

            return s.ToString();
        }

        /// <summary>
        /// Draws the five values one after another in field order, so a Random created with a given
        /// seed always yields the same instance.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            TotalBytesRead = NextUInt64(rand);
            TotalIosRead = NextUInt64(rand);
            CompressedBytesRead = NextUInt64(rand);
            DecompressedBytesSize = NextUInt64(rand);
            CompressedIosRead = NextUInt64(rand);
        }
    }
}
