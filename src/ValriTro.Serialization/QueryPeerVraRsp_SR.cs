/*
 * Wraps a single status object and carries it through the same bracketed text format, adding one
 * outer '<' '>' pair around the nested object's own text. Every member defers to the nested
 * object, whose Serialize, Deserialize, CompareTo, hash and text form decide the result.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class QueryPeerVraRsp_SR : BaseSerializable
    {
        public PeerVraStatus_SR PeerVraStatus { get; protected set; }

        public QueryPeerVraRsp_SR()
        {
            PeerVraStatus = new PeerVraStatus_SR();
        }

        /// <summary>
        /// The given status object is stored by reference, not copied.
        /// </summary>
        public QueryPeerVraRsp_SR(
                PeerVraStatus_SR peerVraStatus)
        {
            PeerVraStatus = peerVraStatus;


        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The nested object writes its own '<' first, so the full text always starts with
            // "<<".
            PeerVraStatus.Serialize(s);
            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] cbuf = new char[2];
            // Same single-char read as the nested type: a leading containerEndChar returns false
            // with nothing else consumed.
            s.Read(cbuf, 0, 1);
            if (cbuf[0] == containerEndChar)
            {
                return false;
            }
            if (cbuf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }
            PeerVraStatus_SR a0 = new PeerVraStatus_SR();
            a0.Deserialize(s, '*');
            PeerVraStatus = a0;
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(Object o)
        {
            Int32 res;
            // A null or differently typed argument throws from the cast or the member access.
            QueryPeerVraRsp_SR p1 = (QueryPeerVraRsp_SR)o;
            res = PeerVraStatus.CompareTo(p1.PeerVraStatus);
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
            // Adding to zero leaves the nested hash unchanged, so equal wrappers hash exactly as
            // their contents do.
            hc += PeerVraStatus.GetHashCode();
            return hc;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            sb.Append("PeerVraStatus=");
            sb.Append(PeerVraStatus.ToString());
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Fills the existing nested object in place rather than creating a new one.
            PeerVraStatus.SetRandom(rand);
        }

    };
}
