/*
 * Carries four ulong values, an offset, a length and two reserved words, and turns them into a
 * fixed '<' plus four '<hex>' plus '>' text form and back. There is no list, so the layout has no
 * '[' or ']' and always holds exactly four fields in declared order. CompareTo orders by those
 * fields in the same order, Equals uses CompareTo, and GetHashCode sums their hashes so that equal
 * blocks hash alike. SetRandom gives every field a random value for round-trip tests.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CscanBlock_SR : BaseSerializable
    {
        #region data members

        public ulong OffsetLBs { get; protected set; }
        public ulong LengthLBs { get; protected set; }
        public ulong Reserved1 { get; protected set; }
        public ulong Reserved2 { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public CscanBlock_SR()
        {
            OffsetLBs = default(ulong);
            LengthLBs = default(ulong);
            Reserved1 = default(ulong);
            Reserved2 = default(ulong);
        }

        public CscanBlock_SR(ulong offsetLBs, ulong lengthLBs, ulong reserved1, ulong reserved2)
        {
            OffsetLBs = offsetLBs;
            LengthLBs = lengthLBs;
            Reserved1 = reserved1;
            Reserved2 = reserved2;
        }

        #endregion

        #region serialization-related members and methods

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Example: offset 16, length 8 and both reserved values 0 become <<10><8><0><0>>.
            s.Write(String.Format("<{0:X}>", OffsetLBs));
            s.Write(String.Format("<{0:X}>", LengthLBs));
            s.Write(String.Format("<{0:X}>", Reserved1));
            s.Write(String.Format("<{0:X}>", Reserved2));
            s.Write(">");
        }

        /// <summary>
        /// The four reads below must stay in Serialize's order; swapping two would still parse but
        /// put values in the wrong fields.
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

            // Each field is read with '*' as its end char, which never occurs in Serialize's
            // output, and the helper's returned flag is dropped.
            DeserializeUlong(s, '*', out ulong fieldtmpOffsetLBs);
            OffsetLBs = fieldtmpOffsetLBs;
            DeserializeUlong(s, '*', out ulong fieldtmpLengthLBs);
            LengthLBs = fieldtmpLengthLBs;
            DeserializeUlong(s, '*', out ulong fieldtmpReserved1);
            Reserved1 = fieldtmpReserved1;
            DeserializeUlong(s, '*', out ulong fieldtmpReserved2);
            Reserved2 = fieldtmpReserved2;

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a CscanBlock_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// Lexicographic over offset, length, Reserved1, Reserved2. Example: equal offsets with
        /// lengths 4 and 8 gives 4.CompareTo(8), which is negative. A null argument throws
        /// NullReferenceException when temp's first field is read.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            CscanBlock_SR temp = (CscanBlock_SR)o;
            compRes = OffsetLBs.CompareTo(temp.OffsetLBs);
            if (compRes != 0) return compRes;
            compRes = LengthLBs.CompareTo(temp.LengthLBs);
            if (compRes != 0) return compRes;
            compRes = Reserved1.CompareTo(temp.Reserved1);
            if (compRes != 0) return compRes;
            compRes = Reserved2.CompareTo(temp.Reserved2);
            if (compRes != 0) return compRes;
            return 0;
        }

        /// <summary>
        /// Two blocks are equal only when all four fields match and both are exactly CscanBlock_SR.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        /// <summary>
        /// A plain sum ignores field position, so offset 1 with length 2 and offset 2 with length 1
        /// both sum to 3 when the rest are 0; such blocks differ in Equals but share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += OffsetLBs.GetHashCode();
            ret += LengthLBs.GetHashCode();
            ret += Reserved1.GetHashCode();
            ret += Reserved2.GetHashCode();
            return ret;
        }

        /// <summary>
        /// Gives decimal field values separated by spaces, for display only.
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
            sb.Append("Reserved1=");
            sb.Append(Reserved1.ToString());
            sb.Append(" ");
            sb.Append("Reserved2=");
            sb.Append(Reserved2.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Overwrites all four fields; unlike the list types, there is nothing to append to here.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            OffsetLBs = NextUInt64(rand);
            LengthLBs = NextUInt64(rand);
            Reserved1 = NextUInt64(rand);
            Reserved2 = NextUInt64(rand);
        }
        #endregion
    }
}
