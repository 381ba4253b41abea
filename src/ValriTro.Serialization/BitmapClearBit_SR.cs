/*
 * Holds a volume identifier and a list of ulong offsets, and turns them into a bracketed hex text
 * form and back, with ordering, equality, hashing, a readable dump and random filling. Serialize
 * writes an outer '<', the identifier as '<hex>', the offsets between '[' and ']', then '>';
 * Deserialize reads that layout back in the same order through the base class helpers and checks
 * each delimiter. CompareTo drives Equals, and GetHashCode reads the same fields, so instances
 * that compare equal hash alike. Deserialize requires an empty OffsetLBs, while SetRandom appends
 * to it, so each should start from a fresh instance.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class BitmapClearBit_SR : BaseSerializable
    {
        #region data members

        public ulong VolumeIdentifier { get; protected set; }
        public System.Collections.Generic.List<ulong> OffsetLBs { get; protected set; }

        #endregion

        #region constructor-related members and methods

        public BitmapClearBit_SR()
        {
            VolumeIdentifier = default(ulong);
            OffsetLBs = new System.Collections.Generic.List<ulong>();
        }

        /// <summary>
        /// The caller's list is stored by reference, so later changes to that list show up in this
        /// instance and in what it serializes.
        /// </summary>
        public BitmapClearBit_SR(ulong volumeIdentifier, System.Collections.Generic.List<ulong> offsetLBs)
        {
            VolumeIdentifier = volumeIdentifier;
            OffsetLBs = offsetLBs;
        }

        #endregion

        #region serialization-related members and methods

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Example: identifier 255 with offsets 16 and 1 is written as <<FF>[<10><1>]>; {0:X}
            // gives uppercase hex with no prefix or padding.
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            s.Write("[");
            for (int i = 0; i < OffsetLBs.Count; ++i) 
                s.Write(String.Format("<{0:X}>", OffsetLBs[i]));
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first char read is containerEndChar, having consumed only that
        /// char, so an enclosing list loop can stop at its closing char. Otherwise it fills this
        /// instance and returns true, or throws FormatException at the first misplaced delimiter.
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

            // The field is read with '*' as its end char, a char Serialize never writes, and the
            // returned flag is not checked.
            DeserializeUlong(s, '*', out ulong fieldtmpVolumeIdentifier);
            VolumeIdentifier = fieldtmpVolumeIdentifier;

            // Offsets are appended rather than replaced, so a second Deserialize into the same
            // instance, or one after SetRandom, throws here.
            if (OffsetLBs.Count > 0) throw new FormatException("OffsetLBs is not empty");
            s.Read(ch, 0, 1);
            if (ch[0] != '[')
                throw new FormatException("List serialization does not start with '['");
            // Reads '<hex>' values until DeserializeUlong returns false, which this loop treats as
            // the list's closing ']'; the text '[]' gives an empty list.
            for (; ; )
            {
                if (DeserializeUlong(s, ']', out ulong fieldtmpOffsetLBs))
                {
                    OffsetLBs.Add(fieldtmpOffsetLBs);
                }
                else
                {
                    break;
                }
            }

            // Read the deserialization end character
            s.Read(ch, 0, 1);
            if (ch[0] != '>')
                throw new FormatException("class serialization does not end with '>'");

            return true; // created a BitmapClearBit_SR
        }

        public override void Deserialize(StreamReader s)
        {
            if (Deserialize(s, '*') == false)
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region generic-methods related members and methods
        /// <summary>
        /// Orders by VolumeIdentifier, then by offset count with the shorter list first, then
        /// offset by offset. Example: same identifier, offsets [1,2] against [1,2,3] gives 2 - 3 =
        /// -1. An argument of another type throws InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compRes;
            BitmapClearBit_SR temp = (BitmapClearBit_SR)o;
            compRes = VolumeIdentifier.CompareTo(temp.VolumeIdentifier);
            if (compRes != 0) return compRes;
            if (OffsetLBs.Count != temp.OffsetLBs.Count)
                return OffsetLBs.Count - temp.OffsetLBs.Count;
            for (int i = 0; i < OffsetLBs.Count; ++i)
            {
                compRes = OffsetLBs[i].CompareTo(temp.OffsetLBs[i]);
                if (compRes != 0) return compRes;
            }
            return 0;
        }

        /// <summary>
        /// The exact runtime types must match, so a derived instance never equals a base one even
        /// when its fields match.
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
        /// Example: identifier 2 with offsets [3] gives 2, then 2 * 31 + 3 = 65, since
        /// ulong.GetHashCode of a small value is the value itself.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = 0;
            ret += VolumeIdentifier.GetHashCode();
            // A content hash, so it follows the content-based Equals.
            unchecked { foreach (var off in OffsetLBs) ret = ret * 31 + off.GetHashCode(); }
            return ret;
        }

        /// <summary>
        /// Writes decimal rather than the hex of Serialize, so Deserialize cannot read it back;
        /// example: &lt;VolumeIdentifier=255 OffsetLBs=[16 1 ] &gt;.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("<");
            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");
            sb.Append("OffsetLBs=");
            sb.Append("[");
            for (int i = 0; i < OffsetLBs.Count; ++i) 
                sb.Append(OffsetLBs[i].ToString() + " ");
            sb.Append("]");
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so between 0 and 999 offsets are appended to
        /// whatever the list already holds.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            var randomObjsNum = rand.Next(0, 1000);
            for (var i = 0; i < randomObjsNum; ++i)
            {
                ulong tmp = default(ulong);
                tmp = NextUInt64(rand);
                OffsetLBs.Add(tmp);
            }
        }
        #endregion
    }
}
