/*
 * Defines two message types in the same bracketed text format: one carries a single string, the
 * other a string followed by four int ports. Serialize writes an opening '<', each field through
 * the base-class encodings in a fixed order, then '>'. Deserialize(StreamReader, char) reads the
 * same order back with the base helpers, and the one-argument Deserialize turns an early container
 * end into a FormatException. CompareTo orders field by field, Equals requires the same runtime
 * type and then a zero comparison, and GetHashCode adds the field hashes. SetRandom fills every
 * field from a Random.
 */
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
    public class Unpair_SR : BaseSerializable

    {   /// <summary>
        /// Critical for restoring pairing
        /// </summary>
        public string OwnersIdentifierGuid { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public Unpair_SR()
        {
            // The default is an empty string rather than null, because Serialize, CompareTo,
            // GetHashCode and ToString all call methods on this field.
            OwnersIdentifierGuid = "";
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        /// <param name="ownersIdentifierGuid">Critical for restoring pairing</param>
        public Unpair_SR(string ownersIdentifierGuid)
        {
            // Null is stored as given, and a null value makes Serialize, CompareTo, GetHashCode
            // and ToString throw NullReferenceException.
            OwnersIdentifierGuid = ownersIdentifierGuid;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");


            // serialize OwnersIdentifierGuid #0
            if (OwnersIdentifierGuid.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" + OwnersIdentifierGuid);
            // The quote check above matters because DeserializeString stops at the first '"'. For
            // example, "x" is written as <"x">, so the whole message reads <<"x">>.
            s.Write("<\"" + OwnersIdentifierGuid + "\">");

            s.Write(">");
        }

        /// <summary>
        /// deserialize structure (used for deserializing nested structures)
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] prefix = new char[2];
            // When the stream is already at its end nothing is read, so prefix[0] stays '\0'. For
            // any containerEndChar other than '\0', the '<' test below then throws.
            s.Read(prefix, 0, 1);
            if (prefix[0] == containerEndChar)
            {
                // Only the container end char is consumed; no field is read and the properties
                // keep their current values.
                return false;
            }
            if (prefix[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // deserialize OwnersIdentifierGuid #0
            string ownersIdentifierGuid = "";
            // '*' is passed as the end char and the result is ignored, so a '*' in this position
            // leaves the field as "" and parsing continues at the next char.
            BaseSerializable.DeserializeString(s, '*', out ownersIdentifierGuid);
            OwnersIdentifierGuid = ownersIdentifierGuid;

            // If the stream has ended, prefix[0] still holds '<' from the opening read, so the '>'
            // test fails and throws.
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
            // '*' is the end char at top level, so a message whose first char is '*' is rejected
            // here rather than reported as false.
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {

            // String.CompareTo uses current-culture rules, so the order of two strings can vary
            // with the thread's culture.
            int comparisonResult;
            // o must be an Unpair_SR: another type makes the cast throw InvalidCastException, and
            // a null o throws NullReferenceException at the field access below.
            var obj = (Unpair_SR)o;

            // compare OwnersIdentifierGuid 
            comparisonResult = OwnersIdentifierGuid.CompareTo(obj.OwnersIdentifierGuid);
            if (comparisonResult != 0) return comparisonResult;

            return 0;
        }

        public override bool Equals(object obj)
        {
            // Comparing GetType() values means a derived instance never equals a base instance,
            // even with identical fields; the null test keeps null away from CompareTo.
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            // With a single field, the sum is just that string's hash.
            result += OwnersIdentifierGuid.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("OwnersIdentifierGuid=");
            sb.Append(OwnersIdentifierGuid.ToString()); sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            // Letters only, so the value passes the double-quote check in Serialize.
            OwnersIdentifierGuid = RandomString(rand);
        }
    }
    /// <summary>
    /// Wire order is PeerIp, PeerDataPort, PeerControlPort, ZcpPort, ZalrolinPort. Since no names
    /// are written, reordering or adding fields in Serialize needs the same change in Deserialize.
    /// </summary>
    public class PeerVraNetworkSettings_SR : BaseSerializable

    {
        public string PeerIp { get; protected set; }

        public int PeerDataPort { get; protected set; }

        public int PeerControlPort { get; protected set; }

        public int ZcpPort { get; protected set; }

        public int ZalrolinPort { get; protected set; }

        /// <summary>
        /// initialize with default values
        /// </summary>
        public PeerVraNetworkSettings_SR()
        {
            // These defaults serialize as <<""><0><0><0><0>>.
            PeerIp = "";
            PeerDataPort = 0;
            PeerControlPort = 0;
            ZcpPort = 0;
            ZalrolinPort = 0;
        }

        /// <summary>
        /// initialize to all parameter values
        /// </summary>
        public PeerVraNetworkSettings_SR(string peerIp, int peerDataPort, int peerControlPort, int zcpPort, int zalrolinPort)
        {
            PeerIp = peerIp;
            PeerDataPort = peerDataPort;
            PeerControlPort = peerControlPort;
            ZcpPort = zcpPort;
            ZalrolinPort = zalrolinPort;
        }

        /// <summary>
        /// serialize all fields
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // For example, PeerIp "h1" with ports 16, 17, 0 and 255 serializes as
            // <<"h1"><10><11><0><FF>>, with the ports in uppercase hex via {0:X}.
            s.Write("<");


            // serialize PeerIp #0
            if (PeerIp.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=PeerIp val=" + PeerIp);
            // PeerIp uses the quoted string form; the check above throws if it contains '"' and
            // also fails when it is null.
            s.Write("<\"" + PeerIp + "\">");

            // serialize PeerDataPort #1
            s.Write(String.Format("<{0:X}>", PeerDataPort));

            // serialize PeerControlPort #2
            s.Write(String.Format("<{0:X}>", PeerControlPort));

            // serialize ZcpPort #3
            s.Write(String.Format("<{0:X}>", ZcpPort));

            // serialize ZalrolinPort #4
            s.Write(String.Format("<{0:X}>", ZalrolinPort));

            s.Write(">");
        }

        /// <summary>
        /// deserialize structure (used for deserializing nested structures)
        /// uses '&gt;' and '&lt;' to encapsulate all fields in structure
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] prefix = new char[2];
            // At end of stream nothing is read and prefix[0] stays '\0', which fails the '<' test
            // for a '*' or other non-'\0' end char.
            s.Read(prefix, 0, 1);
            if (prefix[0] == containerEndChar)
            {
                return false;
            }
            if (prefix[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // deserialize PeerIp #0
            string peerIp = "";
            BaseSerializable.DeserializeString(s, '*', out peerIp);
            PeerIp = peerIp;

            // deserialize PeerDataPort #1
            int peerDataPort = 0;
            // Negative ports round-trip: -1 is written as FFFFFFFF and DeserializeInt casts it
            // back to -1. The helper's result is ignored, as for PeerIp, so a '*' here sets the
            // port to 0.
            BaseSerializable.DeserializeInt(s, '*', out peerDataPort);
            PeerDataPort = peerDataPort;

            // deserialize PeerControlPort #2
            int peerControlPort = 0;
            BaseSerializable.DeserializeInt(s, '*', out peerControlPort);
            PeerControlPort = peerControlPort;

            // deserialize ZcpPort #3
            int zcpPort = 0;
            BaseSerializable.DeserializeInt(s, '*', out zcpPort);
            ZcpPort = zcpPort;

            // deserialize ZalrolinPort #4
            int zalrolinPort = 0;
            BaseSerializable.DeserializeInt(s, '*', out zalrolinPort);
            ZalrolinPort = zalrolinPort;

            // At end of stream prefix[0] still holds '<', so a truncated message fails this check.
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
            // false is only possible when '*' comes first, which at top level is treated as an
            // error.
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {

            int comparisonResult;
            // The cast throws for other types. PeerIp is compared first, then the ports in wire
            // order, and each field decides only when all earlier fields tie.
            var obj = (PeerVraNetworkSettings_SR)o;

            // compare PeerIp 
            comparisonResult = PeerIp.CompareTo(obj.PeerIp);
            if (comparisonResult != 0) return comparisonResult;

            // compare PeerDataPort 
            comparisonResult = PeerDataPort.CompareTo(obj.PeerDataPort);
            if (comparisonResult != 0) return comparisonResult;

            // compare PeerControlPort 
            comparisonResult = PeerControlPort.CompareTo(obj.PeerControlPort);
            if (comparisonResult != 0) return comparisonResult;

            // compare ZcpPort 
            comparisonResult = ZcpPort.CompareTo(obj.ZcpPort);
            if (comparisonResult != 0) return comparisonResult;

            // compare ZalrolinPort 
            comparisonResult = ZalrolinPort.CompareTo(obj.ZalrolinPort);
            if (comparisonResult != 0) return comparisonResult;

            return 0;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // A zero from CompareTo requires all five fields to match, with PeerIp under
            // current-culture string rules.
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            // This is the sum of five field hashes. An int's hash is its own value, so ports 1 and
            // 2 swapped between two fields give the same total.
            result += PeerIp.GetHashCode();

            result += PeerDataPort.GetHashCode();

            result += PeerControlPort.GetHashCode();

            result += ZcpPort.GetHashCode();

            result += ZalrolinPort.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            // Ports print in decimal here, unlike the hex wire form: 255 shows as 255, not FF.
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("PeerIp=");
            sb.Append(PeerIp.ToString()); sb.Append(" ");

            sb.Append("PeerDataPort=");
            sb.Append(PeerDataPort.ToString()); sb.Append(" ");

            sb.Append("PeerControlPort=");
            sb.Append(PeerControlPort.ToString()); sb.Append(" ");

            sb.Append("ZcpPort=");
            sb.Append(ZcpPort.ToString()); sb.Append(" ");

            sb.Append("ZalrolinPort=");
            sb.Append(ZalrolinPort.ToString()); sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// initialize all fields in structure to random  values
        /// </summary>
        public override void SetRandom(Random rand)
        {

            PeerIp = RandomString(rand);

            // Random.Next(0, Int32.MaxValue) yields 0 to Int32.MaxValue - 1, so random ports are
            // never negative and can exceed 65535.
            PeerDataPort = rand.Next(0, Int32.MaxValue);

            PeerControlPort = rand.Next(0, Int32.MaxValue);

            ZcpPort = rand.Next(0, Int32.MaxValue);

            ZalrolinPort = rand.Next(0, Int32.MaxValue);
        }
    }
}
