/*
 * Carries three unsigned values (a volume identifier, a resync sequence and a cookie) and converts
 * them to and from the bracketed hex text form. Serialize writes them in that order as "<hex>"
 * items between an outer '<' and '>'. Deserialize expects exactly that order with no presence
 * flags, since none of the fields can be absent. CompareTo orders by the same three fields in the
 * same order, Equals builds on it, and GetHashCode sums the three hashes.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetBitMapPortionReq_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public UInt64 ResyncSequence { get; protected set; }
        public UInt64 Cookie { get; protected set; }
        public GetBitMapPortionReq_SR()
        {
            VolumeIdentifier = 0;
            ResyncSequence = 0;
            Cookie = 0;
        }
        public GetBitMapPortionReq_SR(UInt64 volumeIdentifier,UInt64 resyncSequence,UInt64 cookie)
        {
            VolumeIdentifier = volumeIdentifier;
            ResyncSequence = resyncSequence;
            Cookie = cookie;
        }
        /// <summary>
        /// Example: values 1, 2 and 255 give "&lt;&lt;1&gt;&lt;2&gt;&lt;FF&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));            s.Write(String.Format("<{0:X}>", ResyncSequence));            s.Write(String.Format("<{0:X}>", Cookie));            s.Write(">");
        }
        /// <summary>
        /// The first character decides the path: containerEndChar returns false, '&lt;' continues,
        /// and anything else throws FormatException. After the third value the next character must
        /// be '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];
            s.Read(buffer, 0, 1);

            if (buffer[0] == containerEndChar)
            {
                return false;
            }
            
            if (buffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 field_VolumeIdentifier = 0;
            DeserializeUlong(s, '*', out field_VolumeIdentifier);
            VolumeIdentifier = field_VolumeIdentifier;            UInt64 field_ResyncSequence = 0;
            DeserializeUlong(s, '*', out field_ResyncSequence);
            ResyncSequence = field_ResyncSequence;            UInt64 field_Cookie = 0;
            DeserializeUlong(s, '*', out field_Cookie);
            Cookie = field_Cookie;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        /// <summary>
        /// Wraps the reader for a top-level object and turns a false result, caused by a leading
        /// '*', into a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Lexicographic: VolumeIdentifier decides first, ResyncSequence only on a tie, and Cookie
        /// only when both tie.
        /// </summary>
        public override int CompareTo(object o)
        {
            GetBitMapPortionReq_SR obj = (GetBitMapPortionReq_SR)o;
            int result;
            
            result = VolumeIdentifier.CompareTo(obj.VolumeIdentifier);            if (result != 0) return result;            result = ResyncSequence.CompareTo(obj.ResyncSequence);            if (result != 0) return result;            result = Cookie.CompareTo(obj.Cookie);            if (result != 0) return result;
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
        /// Plain sum of the three field hashes, so values swapped between fields, such as (1,2,3)
        /// and (3,2,1), give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += VolumeIdentifier.GetHashCode();            hashCode += ResyncSequence.GetHashCode();            hashCode += Cookie.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Prints decimal, e.g. "&lt;VolumeIdentifier=1 ResyncSequence=2 Cookie=255 &gt;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("VolumeIdentifier=");
            builder.Append(VolumeIdentifier.ToString());
            builder.Append(" ");
            builder.Append("ResyncSequence=");
            builder.Append(ResyncSequence.ToString());
            builder.Append(" ");
            builder.Append("Cookie=");
            builder.Append(Cookie.ToString());
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            ResyncSequence = NextUInt64(rand);
            Cookie = NextUInt64(rand);
        }

    }
}
