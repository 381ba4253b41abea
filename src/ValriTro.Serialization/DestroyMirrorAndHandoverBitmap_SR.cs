/*
 * Carries two 64-bit identifiers, MirrorIdentifier and BitmapHandoverPrtVolId, and converts them
 * to and from a bracketed text form. Serialize writes '<', then each field as '<HEX>', then '>'.
 * The bool Deserialize reads the same layout back in the same field order. Ordering, equality and
 * hashing all come from the two fields, with MirrorIdentifier compared first, and SetRandom fills
 * both from the base NextUInt64 helper.
 */
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class DestroyMirrorAndHandoverBitmap_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }
        public ulong BitmapHandoverPrtVolId { get; protected set; }

        public DestroyMirrorAndHandoverBitmap_SR()
        {
            MirrorIdentifier = 0;
            BitmapHandoverPrtVolId = 0;
        }

        public DestroyMirrorAndHandoverBitmap_SR(ulong mirrorIdentifier, ulong bitmapHandoverPrtVolId)
        {
            MirrorIdentifier = mirrorIdentifier;
            BitmapHandoverPrtVolId = bitmapHandoverPrtVolId;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            // Fields are written as uppercase hex without padding, so MirrorIdentifier 255 and
            // BitmapHandoverPrtVolId 16 serialize as <<FF><10>>.
            s.Write(string.Format("<{0:X}>", MirrorIdentifier));

            s.Write(string.Format("<{0:X}>", BitmapHandoverPrtVolId));

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            // Only one character is read. At end of stream nothing is written to tmpChars, so
            // tmpChars[0] keeps its default '\0' and the '<' check below throws, unless
            // containerEndChar is '\0'.
            s.Read(tmpChars, 0, 1);

            // A leading containerEndChar means no object follows. False is returned with that
            // character already consumed and the fields left unchanged.
            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            ulong tmpMirrorIdentifier = 0;
            DeserializeUlong(s, '*', out tmpMirrorIdentifier);
            // Each field is assigned as soon as it is read, so an exception on the second field
            // leaves MirrorIdentifier already updated.
            MirrorIdentifier = tmpMirrorIdentifier;

            ulong tmpBitmapHandoverPrtVolId = 0;
            DeserializeUlong(s, '*', out tmpBitmapHandoverPrtVolId);
            BitmapHandoverPrtVolId = tmpBitmapHandoverPrtVolId;

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            // '*' is passed as the end character, so a stream that starts with '*' makes the bool
            // overload return false and this method throws.
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            // The cast throws InvalidCastException for an object of another type; Equals checks
            // the exact runtime type before it gets here.
            DestroyMirrorAndHandoverBitmap_SR other = (DestroyMirrorAndHandoverBitmap_SR)o;


            ret = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (ret != 0)
                return ret;

            ret = BitmapHandoverPrtVolId.CompareTo(other.BitmapHandoverPrtVolId);
            if (ret != 0)
                return ret;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += MirrorIdentifier.GetHashCode();
            result += BitmapHandoverPrtVolId.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("BitmapHandoverPrtVolId=");
            sb.Append(BitmapHandoverPrtVolId.ToString());
            sb.Append(" ");


            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);
            BitmapHandoverPrtVolId = NextUInt64(rand);

        }
    }
}
