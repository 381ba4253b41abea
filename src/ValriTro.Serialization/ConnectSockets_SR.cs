/*
 * Carries one 64-bit connection id and round-trips it through a bracketed hex text form on a
 * stream. Serialize nests the id, written in hex, inside the class brackets, so id 255 becomes
 * <<FF>>. Deserialize checks the outer markers and reads the inner field back. CompareTo orders by
 * the id alone and backs Equals. GetHashCode and ToString also use only the id, and ToString
 * prints it in decimal.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class ConnectSockets_SR : BaseSerializable
    {
        public ulong ConnectionId { get; protected set; }    

        public ConnectSockets_SR()
        {
            ConnectionId = 0;
        }
        public ConnectSockets_SR(ulong connectionId)
        {
            ConnectionId = connectionId;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            s.Write("<{0:X}>", ConnectionId);

            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar, so a containing list can
        /// stop. A first character other than '&lt;', or a closing character other than '&gt;',
        /// throws FormatException.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] classStarts = new char[2];
            s.Read(classStarts, 0, 1);
            if (classStarts[0] == containerEndChar)
            {
                return false;
            }
            if (classStarts[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            ulong connectionId = default(ulong);
            BaseSerializable.DeserializeUlong(s, '*', out connectionId);
            ConnectionId = connectionId;
            
            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// At top level '*' is the end marker, so a '*' where '&lt;' should be counts as failure
        /// and becomes a FormatException.
        /// </summary>
        public override void Deserialize(System.IO.StreamReader s)
        {
            if (Deserialize(s, '*') == false)
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(Object o)
        {
            int compareResult;
            
            ConnectSockets_SR obj = (ConnectSockets_SR)o;
            
            
            // The comparison is on the raw ulong value; for example, id 3 against id 10 gives a
            // negative result.
            compareResult = ConnectionId.CompareTo(obj.ConnectionId); 
            if (compareResult != 0)
                return compareResult;
            
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            // The type check runs before CompareTo so that its cast never sees an object of
            // another type.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            result += ConnectionId.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("ConnectionId=");
            text.Append(ConnectionId.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            ConnectionId = NextUInt64(rand);
        }
    }
}
