/*
 * Carries a grain pool id and a limit value, both 64-bit, and round-trips them on a stream as two
 * bracketed hex fields inside the class brackets; id 1 with limit 4096 becomes <<1><1000>>.
 * Deserialize must read the fields in the order Serialize writes them, id before limit. CompareTo
 * orders by id and then by limit, and Equals relies on it. GetHashCode sums the two field hashes,
 * and ToString prints both values in decimal.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SetGrainPoolHardLimit_SR : BaseSerializable
    {
        public ulong GrainPoolId { get; protected set; }
        public ulong LimitInLB { get; protected set; }

        public SetGrainPoolHardLimit_SR()
        {
            GrainPoolId = 0;
            LimitInLB = 0;
        }
        public SetGrainPoolHardLimit_SR(ulong grainPoolId, ulong limitInLB)
        {
            GrainPoolId = grainPoolId;
            LimitInLB = limitInLB;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            s.Write("<{0:X}>", GrainPoolId);
            s.Write("<{0:X}>", LimitInLB);

            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first character is containerEndChar. Otherwise it expects '&lt;',
        /// the two fields and '&gt;', and throws FormatException on a wrong outer marker.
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

            ulong grainPoolId = default(ulong);
            BaseSerializable.DeserializeUlong(s, '*', out grainPoolId);
            GrainPoolId = grainPoolId;

            // The limit is read second because Serialize writes it second; reordering either
            // method breaks the round trip.
            ulong limitInLB = default(ulong);
            BaseSerializable.DeserializeUlong(s, '*', out limitInLB);
            LimitInLB = limitInLB;

            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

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
            
            SetGrainPoolHardLimit_SR obj = (SetGrainPoolHardLimit_SR)o;
            
            
            // The id is the primary sort key and the limit only breaks ties; for example, (1, 9)
            // sorts before (2, 0).
            compareResult = GrainPoolId.CompareTo(obj.GrainPoolId); 
            if (compareResult != 0)
                return compareResult;
            
            
            compareResult = LimitInLB.CompareTo(obj.LimitInLB); 
            if (compareResult != 0)
                return compareResult;
            
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            result += GrainPoolId.GetHashCode();
            
            // Because the hashes are summed, objects whose field hashes swap places, such as (1,
            // 2) and (2, 1), hash alike; Equals still tells them apart.
            result += LimitInLB.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("GrainPoolId=");
            text.Append(GrainPoolId.ToString());
            text.Append(" ");
            
            text.Append("LimitInLB=");
            text.Append(LimitInLB.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        /// <summary>
        /// Each field gets its own independent draw from NextUInt64, id first.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            GrainPoolId = NextUInt64(rand);
            LimitInLB = NextUInt64(rand);
        }
    }
}
