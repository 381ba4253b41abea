/*
 * Carries the outcome of a promotion, a return code and a free-text error description, and
 * converts it to and from bracketed text. In that text the code is written in hexadecimal and the
 * description between double quotes. Deserialize reads the two fields in the same order Serialize
 * writes them. CompareTo, Equals and GetHashCode all use both fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /**
     * Stucture mapping the status of a promotion operation (when it succeeds or fails)
     */
    public class PromotionStatus_SR : BaseSerializable
    {
        /** Operation succeeds or fails and what's the error cause in such case */
        public ReturnCode_SR Status { get; protected set; }

        /** For consistency tests errors of specific VRAs can be reported here */
        public string ErrorDescription { get; protected set; }

        public PromotionStatus_SR()
        {
            // The default describes success with an empty description, which serializes as <"">.
            this.Status = ReturnCode_SR.RC__SUCCESS;
            this.ErrorDescription = "";
        }

        /// <summary>
        /// The description is stored as given. Serialize, CompareTo, GetHashCode and ToString all
        /// call members on it, so null makes them throw NullReferenceException.
        /// </summary>
        public PromotionStatus_SR(
            ReturnCode_SR status,
            string errorDescription)
        {
            this.Status = status;
            this.ErrorDescription = errorDescription;
        }

        /// <summary>
        /// Writes the status in hexadecimal, then the description between double quotes with no
        /// escaping. For example status 3 with "disk full" becomes &lt;&lt;3&gt;&lt;"disk
        /// full"&gt;&gt;.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", (int)Status));
            // A double quote inside the description would end the quoted text early on reading, so
            // such strings are refused with an exception.
            if (ErrorDescription.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=ErrorDescription val=" + ErrorDescription);
            s.Write("<\"" + ErrorDescription + "\">");
            s.Write(">");
        }

        /// <summary>
        /// Reads the status and then the quoted description, with the same first-character and
        /// closing-bracket rules as the other serializable types.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] v = new char[2];
            
            s.Read(v, 0, 1);
            if (v[0] == containerEndChar)
            {
                return false;
            }
            if (v[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }
            
            ReturnCode_SR tmpStatus = ReturnCode_SR.RC__SUCCESS;
            BaseSerializable.DeserializeEnum(s, '*', out tmpStatus);
            Status = tmpStatus;
            
            string tmpErrorDescription = "";
            BaseSerializable.DeserializeString(s, '*', out tmpErrorDescription);
            ErrorDescription = tmpErrorDescription;
            
            s.Read(v, 0, 1);
            if (v[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares the status first, then the description with string.CompareTo, which is
        /// culture-sensitive.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int d;
            PromotionStatus_SR other = (PromotionStatus_SR)o;

            d = Status.CompareTo(other.Status);
            if (d != 0)
                return d;

            d = ErrorDescription.CompareTo(other.ErrorDescription);
            if (d != 0)
                return d;

            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            else return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// Sums the hashes of the status and the description, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            hashCode += Status.GetHashCode();
            hashCode += ErrorDescription.GetHashCode();
            return hashCode;
        }

        /**
         * For debug use only (no recursion)
         */
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("Status");
            sb.Append("=");
            sb.Append(Status.ToString());
            sb.Append(" ");

            sb.Append("ErrorDescription");
            sb.Append("=");
            sb.Append(ErrorDescription.ToString());
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }
       
        /**
         * For testing purposes. Randomly initialize all members.
         */
        public override void SetRandom(Random rand)
        {
            // The status is an arbitrary integer from 0 to 99, cast to the enum.
            this.Status = (ReturnCode_SR)rand.Next(0, 100);
            this.ErrorDescription = RandomString(rand);
        }
    }
}
