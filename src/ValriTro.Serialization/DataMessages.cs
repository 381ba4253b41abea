using System;
using System.Linq;
using System.Text;
using System.IO;


namespace ValriTro.Serialization
{
    // -----------------------Defined Structs-------------------------------

    /// <summary>
    /// [springy] rc with inner error
    /// </summary>
    public class DssError_SR : BaseSerializable

    {
        public Int64 NativeError { get; protected set; }

        public DssErrorEnum_SR DssError { get; protected set; }

        public string ErrorDetails { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public DssError_SR()
        {
            NativeError = 0L;
            DssError = DssErrorEnum_SR.SUCCESS;
            ErrorDetails = "";
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        public DssError_SR(Int64 nativeError, DssErrorEnum_SR dssError, string errorDetails)
        {
            NativeError = nativeError;
            DssError = dssError;
            ErrorDetails = errorDetails;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Outer bracket of the structure; the nested reader checks for it and for the closing
            // '>' after the last field.
            s.Write("<");


            // serialize NativeError #0
            s.Write(String.Format("<{0:X}>", NativeError));


            // serialize DssError #1
            s.Write(String.Format("<{0:X}>", (int)DssError));

            // serialize ErrorDetails #2
            if (ErrorDetails.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ErrorDetails val=" + ErrorDetails);
            // Written unescaped inside quotes, hence the double-quote check just before.
            s.Write("<\"" + ErrorDetails + "\">");

            s.Write(">");
        }

        /// <summary>
        /// deserialize structure (used for deserializing nested structures)
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] prefix = new char[2];
            s.Read(prefix, 0, 1);
            if (prefix[0] == containerEndChar)
            {
                return false;
            }
            if (prefix[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // deserialize NativeError #0
            Int64 nativeError = 0L;
            // '*' never appears in this format, so a missing field raises a FormatException
            // instead of being read as absent.
            BaseSerializable.DeserializeLong(s, '*', out nativeError);
            NativeError = nativeError;

            // deserialize DssError #1
            DssErrorEnum_SR dssError = DssErrorEnum_SR.SUCCESS;
            BaseSerializable.DeserializeEnum<DssErrorEnum_SR>(s, '*', out dssError);
            DssError = dssError;

            // deserialize ErrorDetails #2
            string errorDetails = "";
            BaseSerializable.DeserializeString(s, '*', out errorDetails);
            ErrorDetails = errorDetails;

            s.Read(prefix, 0, 1);
            if (prefix[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// deserialize main structure
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {

            int comparisonResult;
            // Throws InvalidCastException for another type and NullReferenceException for null;
            // Equals guards against both before calling.
            var obj = (DssError_SR)o;

            // compare NativeError 
            comparisonResult = NativeError.CompareTo(obj.NativeError);
            if (comparisonResult != 0) return comparisonResult;

            // compare DssError 
            comparisonResult = DssError.CompareTo(obj.DssError);
            if (comparisonResult != 0) return comparisonResult;

            // compare ErrorDetails 
            comparisonResult = ErrorDetails.CompareTo(obj.ErrorDetails);
            // Culture-sensitive string comparison, so order may differ from ordinal order;
            // equality of identical strings is unaffected.
            if (comparisonResult != 0) return comparisonResult;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Sum of field hashes: swapping equal-typed values keeps the hash, which is allowed
            // but collides more often.
            int result = 0;

            result += NativeError.GetHashCode();

            result += DssError.GetHashCode();

            result += ErrorDetails.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("NativeError=");
            sb.Append(NativeError.ToString()); sb.Append(" ");

            sb.Append("DssError=");
            sb.Append(DssError.ToString()); sb.Append(" ");

            sb.Append("ErrorDetails=");
            sb.Append(ErrorDetails.ToString()); sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            NativeError = NextInt64(rand);

            // Values 0..99 may fall outside the enum's defined members; they still round-trip
            // because only the integer is written.
            DssError = (DssErrorEnum_SR)rand.Next(0, 100);

            ErrorDetails = RandomString(rand);
        }
    }
    /// <summary>
    /// [springy] discribes secondary errors, like sdk errors. also may contain a detailed message discribing the error
    /// </summary>
    public class InnerErrorInformation_SR : BaseSerializable

    {   /// <summary>
        /// inner error number
        /// </summary>
        public Int64 ErrorNum { get; protected set; }

        /// <summary>
        /// textual description of the error
        /// </summary>
        public string ErrorStr { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public InnerErrorInformation_SR()
        {
            ErrorNum = 0L;
            ErrorStr = "";
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        /// <param name="errorNum">inner error number</param>
        /// <param name="errorStr">textual description of the error</param>
        public InnerErrorInformation_SR(Int64 errorNum, string errorStr)
        {
            ErrorNum = errorNum;
            ErrorStr = errorStr;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");


            // serialize ErrorNum #0
            s.Write(String.Format("<{0:X}>", ErrorNum));

            // serialize ErrorStr #1
            if (ErrorStr.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ErrorStr val=" + ErrorStr);
            // Strings are not escaped, so a double quote would end the field early on read.
            s.Write("<\"" + ErrorStr + "\">");

            s.Write(">");
        }

        /// <summary>
        /// deserialize structure (used for deserializing nested structures)
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] prefix = new char[2];
            s.Read(prefix, 0, 1);
            if (prefix[0] == containerEndChar)
            {
                return false;
            }
            if (prefix[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // deserialize ErrorNum #0
            Int64 errorNum = 0L;
            BaseSerializable.DeserializeLong(s, '*', out errorNum);
            ErrorNum = errorNum;

            // deserialize ErrorStr #1
            string errorStr = "";
            BaseSerializable.DeserializeString(s, '*', out errorStr);
            ErrorStr = errorStr;

            s.Read(prefix, 0, 1);
            if (prefix[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// deserialize main structure
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {

            int comparisonResult;
            var obj = (InnerErrorInformation_SR)o;

            // compare ErrorNum 
            comparisonResult = ErrorNum.CompareTo(obj.ErrorNum);
            if (comparisonResult != 0) return comparisonResult;

            // compare ErrorStr 
            comparisonResult = ErrorStr.CompareTo(obj.ErrorStr);
            if (comparisonResult != 0) return comparisonResult;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += ErrorNum.GetHashCode();

            result += ErrorStr.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("ErrorNum=");
            sb.Append(ErrorNum.ToString()); sb.Append(" ");

            sb.Append("ErrorStr=");
            sb.Append(ErrorStr.ToString()); sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            ErrorNum = NextInt64(rand);

            ErrorStr = RandomString(rand);
        }
    }
    /// <summary>
    /// [springy] rc with inner error
    /// </summary>
    public class RcWithInnerError_SR : BaseSerializable

    {
        /// <summary>
        /// Compared and written by its integer value.
        /// </summary>
        public ReturnCode_SR Status { get; protected set; }

        /// <summary>
        /// additional error information (can be empty)
        /// </summary>
        public InnerErrorInformation_SR ErrorInfo { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public RcWithInnerError_SR()
        {
            Status = ReturnCode_SR.RC__SUCCESS;
            ErrorInfo = null;
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        /// <param name="errorInfo">additional error information (can be empty)</param>
        public RcWithInnerError_SR(ReturnCode_SR status, InnerErrorInformation_SR errorInfo)
        {
            Status = status;
            ErrorInfo = errorInfo;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");


            // serialize Status #0
            s.Write(String.Format("<{0:X}>", (int)Status));

            // serialize ErrorInfo #1
            int ErrorInfo_isNull = (ErrorInfo == null) ? 0 : 1;
            // A presence flag precedes the optional structure: "<0>" means no inner error follows,
            // "<1>" means a nested "<...>" follows.
            s.Write(String.Format("<{0:X}>", ErrorInfo_isNull));
            if (ErrorInfo_isNull != 0)
            {
                ErrorInfo.Serialize(s);
            }

            s.Write(">");
        }

        /// <summary>
        /// deserialize structure (used for deserializing nested structures)
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] prefix = new char[2];
            s.Read(prefix, 0, 1);
            if (prefix[0] == containerEndChar)
            {
                return false;
            }
            if (prefix[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // deserialize Status #0
            ReturnCode_SR status = ReturnCode_SR.RC__SUCCESS;
            BaseSerializable.DeserializeEnum<ReturnCode_SR>(s, '*', out status);
            Status = status;

            // deserialize ErrorInfo #1
            int ErrorInfo_isNull;
            // The flag must be read before the inner structure, matching the write order.
            BaseSerializable.DeserializeInt(s, '*', out ErrorInfo_isNull);
            // When the flag is 0 ErrorInfo is left as it was, so reusing an instance can keep an
            // inner error from an earlier read.
            if (ErrorInfo_isNull != 0)
            {
                ErrorInfo = new InnerErrorInformation_SR();
                var ErrorInfoObj = new InnerErrorInformation_SR();
                ErrorInfoObj.Deserialize(s, '*');
                ErrorInfo = ErrorInfoObj;
            }

            s.Read(prefix, 0, 1);
            if (prefix[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// deserialize main structure
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {

            int comparisonResult;
            var obj = (RcWithInnerError_SR)o;

            // compare Status 
            comparisonResult = Status.CompareTo(obj.Status);
            if (comparisonResult != 0) return comparisonResult;

            // compare ErrorInfo 
            bool ErrorInfo_this_isNull = (ErrorInfo == null), ErrorInfo_obj_isNull = (obj.ErrorInfo == null);
            // false sorts before true, so an instance with ErrorInfo orders before one without it.
            comparisonResult = ErrorInfo_this_isNull.CompareTo(ErrorInfo_obj_isNull);
            if (comparisonResult != 0) return comparisonResult;
            if (!ErrorInfo_this_isNull)
            {
                comparisonResult = ErrorInfo.CompareTo(obj.ErrorInfo);
                if (comparisonResult != 0) return comparisonResult;
            }

            return 0;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += Status.GetHashCode();

            // A missing inner error adds nothing to the hash.
            result += (ErrorInfo == null) ? 0 : ErrorInfo.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("Status=");
            sb.Append(Status.ToString()); sb.Append(" ");

            sb.Append("ErrorInfo=");
            if (ErrorInfo == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(ErrorInfo.ToString());
            }
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            Status = (ReturnCode_SR)rand.Next(0, 100);

            // About half the time an inner error is created; the flag is true in that branch
            // despite its name.
            bool ErrorInfo_isNull = rand.Next(0, Int32.MaxValue) % 2 != 0;

            if (ErrorInfo_isNull)
            {
                ErrorInfo = new InnerErrorInformation_SR();
                ErrorInfo.SetRandom(rand);
            }
            else
            {
                ErrorInfo = null;
            }
        }
    }
}
