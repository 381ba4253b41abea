/*
 * Carries a volume identifier and a lower and upper Lb bound as one record, written to and read
 * back from a text stream in a bracketed hex format. Serialize and both Deserialize overloads must
 * agree on the field order: volume, then MinLb, then MaxLb. CompareTo orders records field by
 * field, and Equals and GetHashCode use the same three fields, so records that compare equal also
 * hash alike. SetRandom fills every field through the base helper NextUInt64.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ValriTro.Serialization
{
    public class IgnoreIosInRange_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public UInt64 MinLb { get; protected set; }
        public UInt64 MaxLb { get; protected set; }

        public IgnoreIosInRange_SR()
        {
            VolumeIdentifier = 0;
            MinLb = 0;
            MaxLb = 0;
        }

        public IgnoreIosInRange_SR(UInt64 volumeIdentifier, UInt64 minLb, UInt64 maxLb)
        {
            VolumeIdentifier = volumeIdentifier;
            MinLb = minLb;
            MaxLb = maxLb;
        }

        /// <summary>
        /// Each field is written as uppercase hex inside its own angle brackets, and the whole
        /// record sits inside one more pair; for VolumeIdentifier 255, MinLb 16 and MaxLb 0 the
        /// output is &lt;&lt;FF&gt;&lt;10&gt;&lt;0&gt;&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            s.Write(string.Format("<{0:X}>", MinLb));
            s.Write(string.Format("<{0:X}>", MaxLb));
            s.Write(">");
        }

        /// <summary>
        /// Reads one record and returns false, without reading further, when the first character
        /// equals containerEndChar, which lets a caller reading a sequence of records stop at its
        /// closing character. Any other first character except '&lt;' throws, including the '\0'
        /// left in the buffer when the stream is already at its end.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            // Fields are read in the same order that Serialize writes them, and each property is
            // assigned only after the base helper has produced its value.
            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            UInt64 minLbDeserialized = 0;
            DeserializeUlong(s, '*', out minLbDeserialized);
            MinLb = minLbDeserialized;
            UInt64 maxLbDeserialized = 0;
            DeserializeUlong(s, '*', out maxLbDeserialized);
            MaxLb = maxLbDeserialized;
            s.Read(buffer, 0, 1);
            // The closing '>' must directly follow MaxLb, so a record carrying an extra field
            // fails here on that field's '<'.
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        /// <summary>
        /// Standalone entry point: it passes '*' as the end character, so a stream starting with
        /// '*' throws instead of reading as an absent record.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        /// <summary>
        /// Orders records by VolumeIdentifier, then MinLb, then MaxLb, and returns the first
        /// non-zero comparison. For example, (1,5,9) against (1,7,0) gets a negative value from
        /// MinLb and never reaches MaxLb. The cast throws InvalidCastException for an object of
        /// another type.
        /// </summary>
        public override int CompareTo(object o)
        {

            int num;

            IgnoreIosInRange_SR other = (IgnoreIosInRange_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            num = MinLb.CompareTo(other.MinLb);
            if (num != 0) return num;

            num = MaxLb.CompareTo(other.MaxLb);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            // The exact type check stops subclasses and unrelated objects from reaching the cast
            // in CompareTo.
            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the three field hashes, so equal records always hash alike; the sum does not depend
        /// on which field holds which value, so (1,2,3) and (1,3,2) share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            hash += MinLb.GetHashCode();
            hash += MaxLb.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Builds decimal text for reading, such as &lt;VolumeIdentifier=255 MinLb=16 MaxLb=0 &gt;,
        /// with a space before the closing bracket; this is not the hex form that Deserialize
        /// reads.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MinLb=");
            sb.Append(MinLb.ToString());
            sb.Append(" ");

            sb.Append("MaxLb=");
            sb.Append(MaxLb.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();

        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
            MinLb = NextUInt64(rand);
            MaxLb = NextUInt64(rand);
        }




    }
}
