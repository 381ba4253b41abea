/*
 * Holds a 64-bit identifier, a nested settings object and an enum status, and converts them to and
 * from text. In that text the object sits inside '<' and '>', and each scalar is an upper-case hex
 * number in its own '<' '>' pair. Serialize and Deserialize handle the fields in the same order.
 * Comparison, equality, hashing and ToString use the same three fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class PeerVraStatus_SR : BaseSerializable
    {
        public ulong Identifier { get; protected set; }

        public PeerVraNetworkSettings_SR NetworkSettings { get; protected set; }

        public VraConnectionStatus_SR ConnectionStatus { get; protected set; }

        public PeerVraStatus_SR()
        {
            Identifier = 0;
            // SetRandom fills NetworkSettings in place, so the default instance needs its own
            // settings object.
            NetworkSettings = new PeerVraNetworkSettings_SR();
            ConnectionStatus = VraConnectionStatus_SR.VRA_CONNECTION_STATUS__NOT_CONNECTED;
        }

        /// <summary>
        /// Stores the given settings reference without copying it, so a later SetRandom here also
        /// calls SetRandom on the caller's object.
        /// </summary>
        public PeerVraStatus_SR(
                ulong identifier,
                PeerVraNetworkSettings_SR networkSettings,
                VraConnectionStatus_SR connectionStatus)
        {
            Identifier = identifier;
            NetworkSettings = networkSettings;
            ConnectionStatus = connectionStatus;


        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // Identifier 0x1A is written as "<1A>"; the enum that follows is written as its int
            // value in hex.
            s.Write(string.Format("<{0:X}>", Identifier));
            NetworkSettings.Serialize(s);
            s.Write(string.Format("<{0:X}>", (int)ConnectionStatus));
            s.Write(">");
        }

        /// <summary>
        /// Returns false, having read only one char, when that char is containerEndChar, so an
        /// enclosing reader can spot the end of its container; any other char except '&lt;' throws.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] cbuf = new char[2];
            // Only cbuf[0] is used; at end of stream Read stores nothing and cbuf[0] keeps its
            // initial '\0', which fails the '<' check.
            s.Read(cbuf, 0, 1);
            if (cbuf[0] == containerEndChar)
            {
                return false;
            }
            if (cbuf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }
            UInt64 a0 = 0;
            DeserializeUlong(s, '*', out a0);
            Identifier = a0;
            PeerVraNetworkSettings_SR a1 = new PeerVraNetworkSettings_SR();
            a1.Deserialize(s, '*');
            NetworkSettings = a1;
            VraConnectionStatus_SR a2 = VraConnectionStatus_SR.VRA_CONNECTION_STATUS__NOT_CONNECTED;
            DeserializeEnum<VraConnectionStatus_SR>(s, '*', out a2);
            ConnectionStatus = a2;
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            // A stream that starts with '*' makes the inner call return false, and that is
            // reported here as a FormatException.
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders by Identifier, then NetworkSettings, then ConnectionStatus, and the first nonzero
        /// result decides; a null or differently typed argument throws from the cast or the field
        /// access.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 res;
            PeerVraStatus_SR p1 = (PeerVraStatus_SR)o;
            res = Identifier.CompareTo(p1.Identifier);
            if (res != 0) return res;
            res = NetworkSettings.CompareTo(p1.NetworkSettings);
            if (res != 0) return res;
            res = ConnectionStatus.CompareTo(p1.ConnectionStatus);
            if (res != 0) return res;
            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            Int32 hc = 0;
            hc += Identifier.GetHashCode();
            hc += NetworkSettings.GetHashCode();
            hc += ConnectionStatus.GetHashCode();
            return hc;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            sb.Append("Identifier=");
            sb.Append(Identifier.ToString());
            sb.Append(" ");
            sb.Append("NetworkSettings=");
            sb.Append(NetworkSettings.ToString());
            sb.Append(" ");
            sb.Append("ConnectionStatus=");
            sb.Append(ConnectionStatus.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            Identifier = NextUInt64(rand);
            NetworkSettings.SetRandom(rand);
            // rand.Next(0, 100) gives 0 to 99, and the value is cast to the enum whether or not a
            // named member has it.
            ConnectionStatus = (VraConnectionStatus_SR)rand.Next(0, 100);
        }

    };
}
