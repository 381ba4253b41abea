using System;
using System.Linq;
using System.Text;
using System.IO;


namespace ValriTro.Serialization
{
    // -----------------------Defined Structs-------------------------------

    /// <summary>
    /// [springy] helper methods for RCM communications
    /// </summary>
    public class CreateRcm_SR : BaseSerializable

    {   /// <summary>
        /// For the Test Failover - identifies the Test RCM
        /// </summary>
        public UInt64 RcmIdentifier { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public CreateRcm_SR()
        {
            RcmIdentifier = 0UL;
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        /// <param name="rcmIdentifier">For the Test Failover - identifies the Test RCM</param>
        public CreateRcm_SR(UInt64 rcmIdentifier)
        {
            RcmIdentifier = rcmIdentifier;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Only the 64-bit identifier is written, in uppercase hex, e.g. 255 becomes "<<FF>>"
            // overall.
            s.Write("<");


            // serialize RcmIdentifier #0
            s.Write(String.Format("<{0:X}>", RcmIdentifier));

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

            // deserialize RcmIdentifier #0
            ulong rcmIdentifier = 0UL;
            // Parsed as unsigned, so the full ulong range round-trips with no sign cast.
            BaseSerializable.DeserializeUlong(s, '*', out rcmIdentifier);
            RcmIdentifier = rcmIdentifier;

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
            var obj = (CreateRcm_SR)o;

            // compare RcmIdentifier 
            comparisonResult = RcmIdentifier.CompareTo(obj.RcmIdentifier);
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

            result += RcmIdentifier.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("RcmIdentifier=");
            sb.Append(RcmIdentifier.ToString()); sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            // Full 64-bit range, including values above long.MaxValue, to exercise the unsigned
            // path.
            RcmIdentifier = NextUInt64(rand);
        }
    }
}
