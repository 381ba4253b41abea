/*
 * Holds one 64-bit identifier and writes it in the bracketed text form, as upper-case hex inside
 * its own '<' '>' pair within the outer pair. Deserialize reads the same shape back, and
 * comparison, equality and hashing all rest on that one value.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryPeerVra_SR : BaseSerializable
    {
        public ulong PeerVraIdentifier { get; protected set; }

        public QueryPeerVra_SR()
        {
            PeerVraIdentifier = 0;
        }

        public QueryPeerVra_SR(
                ulong peerVraIdentifier)
        {
            PeerVraIdentifier = peerVraIdentifier;


        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // PeerVraIdentifier 4096 is written as "<1000>", giving "<<1000>>" for the whole
            // object.
            s.Write(string.Format("<{0:X}>", PeerVraIdentifier));
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first char read is containerEndChar; otherwise it requires
        /// '&lt;', one hex value, then '&gt;', and throws FormatException on a wrong delimiter.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] cbuf = new char[2];
            // Only cbuf[0] is used; an exhausted stream leaves it '\0', which then throws as not
            // being '<'.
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
            PeerVraIdentifier = a0;
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            // '*' is the end char at top level, so a stream that starts with '*' throws here.
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(Object o)
        {
            Int32 res;
            QueryPeerVra_SR p1 = (QueryPeerVra_SR)o;
            // ulong ordering decides, so an identifier of 1 sorts before 4096.
            res = PeerVraIdentifier.CompareTo(p1.PeerVraIdentifier);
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
            hc += PeerVraIdentifier.GetHashCode();
            return hc;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            sb.Append("PeerVraIdentifier=");
            sb.Append(PeerVraIdentifier.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            PeerVraIdentifier = NextUInt64(rand);
        }

    };
}
