/*
 * Carries four unsigned values (bitmap size, dirty bit count, resync sequence and cookie) and
 * converts them to and from the bracketed hex text form. Every field is mandatory, so the text is
 * a fixed sequence of four "<hex>" items inside '<' and '>', and Deserialize reads them back in
 * the same order. CompareTo, Equals and GetHashCode use all four values, with CompareTo checking
 * them in declaration order. Nothing here relates NumDirtyBits to BitmapSize, and SetRandom draws
 * them independently.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class PauseBitmapAndGetParamsRsp_SR : BaseSerializable
    {
        public UInt64 BitmapSize { get; protected set; }
        public UInt64 NumDirtyBits { get; protected set; }
        public UInt64 ResyncSequence { get; protected set; }
        public UInt64 Cookie { get; protected set; }
        public PauseBitmapAndGetParamsRsp_SR()
        {
            BitmapSize = 0;
            NumDirtyBits = 0;
            ResyncSequence = 0;
            Cookie = 0;
        }
        public PauseBitmapAndGetParamsRsp_SR(UInt64 bitmapSize,UInt64 numDirtyBits,UInt64 resyncSequence,UInt64 cookie)
        {
            BitmapSize = bitmapSize;
            NumDirtyBits = numDirtyBits;
            ResyncSequence = resyncSequence;
            Cookie = cookie;
        }
        /// <summary>
        /// Example: 4096, 7, 2 and 10 give "&lt;&lt;1000&gt;&lt;7&gt;&lt;2&gt;&lt;A&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", BitmapSize));            s.Write(String.Format("<{0:X}>", NumDirtyBits));            s.Write(String.Format("<{0:X}>", ResyncSequence));            s.Write(String.Format("<{0:X}>", Cookie));            s.Write(">");
        }
        /// <summary>
        /// A first character equal to containerEndChar returns false and leaves the fields
        /// untouched. A mismatch at the end throws FormatException after the fields have already
        /// been assigned.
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

            UInt64 field_BitmapSize = 0;
            DeserializeUlong(s, '*', out field_BitmapSize);
            BitmapSize = field_BitmapSize;            UInt64 field_NumDirtyBits = 0;
            DeserializeUlong(s, '*', out field_NumDirtyBits);
            NumDirtyBits = field_NumDirtyBits;            UInt64 field_ResyncSequence = 0;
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
        /// Top-level read: a '*' as the first character makes the inner call return false, which
        /// becomes a FormatException here.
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
        /// BitmapSize decides first, then NumDirtyBits, ResyncSequence and Cookie, each only when
        /// all earlier ones tie.
        /// </summary>
        public override int CompareTo(object o)
        {
            PauseBitmapAndGetParamsRsp_SR obj = (PauseBitmapAndGetParamsRsp_SR)o;
            int result;
            
            result = BitmapSize.CompareTo(obj.BitmapSize);            if (result != 0) return result;            result = NumDirtyBits.CompareTo(obj.NumDirtyBits);            if (result != 0) return result;            result = ResyncSequence.CompareTo(obj.ResyncSequence);            if (result != 0) return result;            result = Cookie.CompareTo(obj.Cookie);            if (result != 0) return result;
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
        /// Plain sum of the four field hashes; equal objects have equal fields and so equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += BitmapSize.GetHashCode();            hashCode += NumDirtyBits.GetHashCode();            hashCode += ResyncSequence.GetHashCode();            hashCode += Cookie.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Decimal output, e.g. "&lt;BitmapSize=4096 NumDirtyBits=7 ResyncSequence=2 Cookie=10
        /// &gt;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("BitmapSize=");
            builder.Append(BitmapSize.ToString());
            builder.Append(" ");
            builder.Append("NumDirtyBits=");
            builder.Append(NumDirtyBits.ToString());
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
            BitmapSize = NextUInt64(rand);
            NumDirtyBits = NextUInt64(rand);
            ResyncSequence = NextUInt64(rand);
            Cookie = NextUInt64(rand);
        }

    }
}
