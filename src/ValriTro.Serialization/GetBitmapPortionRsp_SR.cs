/*
 * Bundles an optional DriverBm_SR with a cookie and a ReturnCode_SR, serialized in that order
 * inside the '<' ... '>' frame. The bitmap is preceded by a 0/1 presence flag and, when present,
 * written inline as its own full text. Deserialize therefore reads the flag, then the nested
 * object, then the cookie and the return code. The return code travels as its integer value in hex
 * and is read back through DeserializeEnum.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetBitmapPortionRsp_SR : BaseSerializable
    {
        public DriverBm_SR DriverBitmap { get; protected set; }
        public UInt64 Cookie { get; protected set; }
        public ReturnCode_SR ReturnCode { get; protected set; }
        /// <summary>
        /// Defaults to no bitmap, a zero cookie and RC__SUCCESS.
        /// </summary>
        public GetBitmapPortionRsp_SR()
        {
            DriverBitmap = null;
            Cookie = 0;
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
        }
        public GetBitmapPortionRsp_SR(DriverBm_SR driverBitmap,UInt64 cookie,ReturnCode_SR returnCode)
        {
            DriverBitmap = driverBitmap;
            Cookie = cookie;
            ReturnCode = returnCode;
        }
        /// <summary>
        /// Example: no bitmap, cookie 255 and a return code whose integer value is 3 give
        /// "&lt;&lt;0&gt;&lt;FF&gt;&lt;3&gt;&gt;". With a bitmap, "&lt;0&gt;" becomes "&lt;1&gt;"
        /// followed by the bitmap's full text.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            Int32 streamVar5 = (DriverBitmap == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", streamVar5));
            if (streamVar5 != 0)
            {
                DriverBitmap.Serialize(s);
            }
            s.Write(String.Format("<{0:X}>", Cookie));            s.Write(String.Format("<{0:X}>",(Int32) ReturnCode));            s.Write(">");
        }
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

            Int32 streamVar11;
            DeserializeInt(s, '*', out streamVar11);
            // A zero flag leaves DriverBitmap as it was. A non-zero flag reads into a fresh
            // DriverBm_SR, which matters because DriverBm_SR.Deserialize refuses to start on a
            // non-empty region list.
            if (streamVar11 != 0) 
            {
                DriverBitmap = new DriverBm_SR();
                DriverBm_SR tempVar287 = new DriverBm_SR();
                tempVar287.Deserialize(s, '*');
                DriverBitmap = tempVar287;
            }
            UInt64 field_Cookie = 0;
            DeserializeUlong(s, '*', out field_Cookie);
            Cookie = field_Cookie;            ReturnCode_SR field_ReturnCode=ReturnCode_SR.RC__SUCCESS;
            DeserializeEnum<ReturnCode_SR>(s, '*', out field_ReturnCode);
            ReturnCode = field_ReturnCode;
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
        /// A missing bitmap sorts after a present one (flag 1 against 0). When both have one, the
        /// bitmaps are compared in full before the cookie and return code. Enum CompareTo compares
        /// the underlying integer values.
        /// </summary>
        public override int CompareTo(object o)
        {
            GetBitmapPortionRsp_SR obj = (GetBitmapPortionRsp_SR)o;
            int result;
            
            Int32 streamVar39 = DriverBitmap == null ? 1 : 0;
            Int32 streamVar41 = obj.DriverBitmap == null ? 1 : 0;
            result = streamVar39.CompareTo(streamVar41);
            if (result != 0) return result;            if (DriverBitmap != null) 
            {
                result = DriverBitmap.CompareTo(obj.DriverBitmap);
                if (result != 0) return result;
            }
            result = Cookie.CompareTo(obj.Cookie);            if (result != 0) return result;            result = ReturnCode.CompareTo(obj.ReturnCode);            if (result != 0) return result;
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
        /// A null bitmap adds 0. Otherwise the nested hash, which covers every region, is added to
        /// the cookie and return code hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += (DriverBitmap == null ? 0 : DriverBitmap.GetHashCode());            hashCode += Cookie.GetHashCode();            hashCode += ReturnCode.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("DriverBitmap=");
            if (DriverBitmap == null) 
            {
                builder.Append("NA");
            } 
            else 
            {
                builder.Append(DriverBitmap.ToString());
            }
            builder.Append(" ");
            builder.Append("Cookie=");
            builder.Append(Cookie.ToString());
            builder.Append(" ");
            builder.Append("ReturnCode=");
            builder.Append(ReturnCode.ToString());
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        /// <summary>
        /// On average half the time this builds a random bitmap, which can hold up to 999 regions.
        /// The return code is an integer from 0 to 99 cast to the enum.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            bool somethingField20 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (somethingField20) 
            {
                DriverBitmap = new DriverBm_SR();
                DriverBitmap.SetRandom(rand);
            } 
            else 
            {
                DriverBitmap = null;
            }
            Cookie = NextUInt64(rand);
            ReturnCode = (ReturnCode_SR)rand.Next(0,100);
        }

    }
}
