/*
 * Describes one block by offset, length and an MD5 text value, and turns it into two '<hex>'
 * fields plus a quoted string field inside '<' and '>', and back. Serialize refuses a Md5
 * containing a double quote, because the value is written between quotes with no escaping.
 * Deserialize reads the three fields in the same order, and an enclosing list stops when the
 * two-argument Deserialize meets its ']'. CompareTo, Equals and GetHashCode cover all three
 * fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SyncBlock_SR : BaseSerializable
    {
        #region data members

        public ulong OffsetLBs { get; protected set; }
        public ulong LengthLBs { get; protected set; }
        public string Md5 { get; protected set; }

        #endregion

        #region constructor-related members and methods

        /// <summary>
        /// Md5 starts as an empty string rather than null, so Serialize's Contains call, CompareTo,
        /// GetHashCode and ToString do not throw on a new instance.
        /// </summary>
        public SyncBlock_SR()
        {
            OffsetLBs = default(ulong);
            LengthLBs = default(ulong);
            Md5 = "";
        }

        /// <summary>
        /// A null md5 is stored as is, and Serialize would then throw NullReferenceException at
        /// Contains.
        /// </summary>
        public SyncBlock_SR(ulong offsetLBs, ulong lengthLBs, string md5)
        {
            OffsetLBs = offsetLBs;
            LengthLBs = lengthLBs;
            Md5 = md5;
        }

        #endregion

        #region serialization-related members and methods

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", OffsetLBs));
            s.Write(String.Format("<{0:X}>", LengthLBs));
            // The check runs after the offset and length have already been written to s, so the
            // stream holds a partial block when this throws.
            if (Md5.Contains("\""))
                throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Md5 val=" + Md5);
            // Example: offset 16, length 8 and Md5 ab give <<10><8><"ab">>.
            s.Write("<\"" + Md5 + "\">");
            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first char is containerEndChar, which is ']' when read by
        /// SendSyncBlocks_SR; otherwise it reads all three fields and checks the closing '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            Char[] ch = new Char[2];

            // We read the next char.
            // If this is the end char of the containing class (or list) then it means that there is no more instance of this class, i.e. the container ends here.
            s.Read(ch, 0, 1);
            if (ch[0] == containerEndChar) return false;

            // We are not in the end of the container, so the next char should be a class serialization start
            if (ch[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            DeserializeUlong(s, '*', out ulong fieldtmpOffsetLBs);
            OffsetLBs = fieldtmpOffsetLBs;
            DeserializeUlong(s, '*', out ulong fieldtmpLengthLBs);
            LengthLBs = fieldtmpLengthLBs;
            // The string field is read with the same '*' end char as the numeric fields, and its
            // flag is not checked.
            DeserializeString(s, '*', out string fieldtmpMd5);
            Md5 = fieldtmpMd5;

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a SyncBlock_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// Offset decides first, then length, then Md5; string.CompareTo is culture-sensitive, so
        /// the Md5 ordering follows the current culture.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            SyncBlock_SR temp = (SyncBlock_SR)o;
            compRes = OffsetLBs.CompareTo(temp.OffsetLBs);
            if (compRes != 0) return compRes;
            compRes = LengthLBs.CompareTo(temp.LengthLBs);
            if (compRes != 0) return compRes;
            compRes = Md5.CompareTo(temp.Md5);
            if (compRes != 0) return compRes;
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
        /// The three hashes are summed; equal blocks have equal fields and so equal sums.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += OffsetLBs.GetHashCode();
            ret += LengthLBs.GetHashCode();
            ret += Md5.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Md5 is printed without the quotes Serialize adds.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("OffsetLBs=");
            sb.Append(OffsetLBs.ToString());
            sb.Append(" ");
            sb.Append("LengthLBs=");
            sb.Append(LengthLBs.ToString());
            sb.Append(" ");
            sb.Append("Md5=");
            sb.Append(Md5.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// All three fields are overwritten; Md5 comes from the base class RandomString.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            OffsetLBs = NextUInt64(rand);
            LengthLBs = NextUInt64(rand);
            Md5 = RandomString(rand);
        }
        #endregion
    }
}
