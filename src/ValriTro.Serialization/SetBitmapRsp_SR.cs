/*
 * Holds a ReturnCode_SR and a dirty bit count and converts them to and from the bracketed hex text
 * form, return code first. The return code is written as its integer value in hex and read back
 * through DeserializeEnum, while the count is a plain unsigned value. Ordering, equality and
 * hashing cover both fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SetBitmapRsp_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        public UInt64 DirtybitCount { get; protected set; }
        /// <summary>
        /// Default is RC__SUCCESS with a zero count.
        /// </summary>
        public SetBitmapRsp_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            DirtybitCount = 0;
        }
        public SetBitmapRsp_SR(ReturnCode_SR returnCode,UInt64 dirtybitCount)
        {
            ReturnCode = returnCode;
            DirtybitCount = dirtybitCount;
        }
        /// <summary>
        /// Example: a return code with integer value 2 and a count of 300 give
        /// "&lt;&lt;2&gt;&lt;12C&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>",(Int32) ReturnCode));            s.Write(String.Format("<{0:X}>", DirtybitCount));            s.Write(">");
        }
        /// <summary>
        /// Returns false only when the very first character is containerEndChar. Otherwise both
        /// fields must appear in order between '&lt;' and '&gt;', or a FormatException is thrown.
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

            ReturnCode_SR field_ReturnCode=ReturnCode_SR.RC__SUCCESS;
            DeserializeEnum<ReturnCode_SR>(s, '*', out field_ReturnCode);
            ReturnCode = field_ReturnCode;            UInt64 field_DirtybitCount = 0;
            DeserializeUlong(s, '*', out field_DirtybitCount);
            DirtybitCount = field_DirtybitCount;
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        public override void Deserialize(StreamReader s)
        {
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// The return code decides first, by its underlying integer value, then the count.
        /// </summary>
        public override int CompareTo(object o)
        {
            SetBitmapRsp_SR obj = (SetBitmapRsp_SR)o;
            int result;
            
            result = ReturnCode.CompareTo(obj.ReturnCode);            if (result != 0) return result;            result = DirtybitCount.CompareTo(obj.DirtybitCount);            if (result != 0) return result;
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
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += ReturnCode.GetHashCode();            hashCode += DirtybitCount.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("ReturnCode=");
            builder.Append(ReturnCode.ToString());
            builder.Append(" ");
            builder.Append("DirtybitCount=");
            builder.Append(DirtybitCount.ToString());
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        /// <summary>
        /// The return code is an integer from 0 to 99 cast to the enum; the count comes from
        /// NextUInt64.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            ReturnCode = (ReturnCode_SR)rand.Next(0,100);
            DirtybitCount = NextUInt64(rand);
        }

    }
}
