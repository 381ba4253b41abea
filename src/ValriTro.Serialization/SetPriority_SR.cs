/*
 * Pairs a 64-bit volume identifier with a ProtectionGroupPriority_SR and round-trips them on a
 * stream as two bracketed hex fields inside the class brackets. The identifier is written first,
 * then the priority as its int value, and Deserialize reads them back in that order. CompareTo
 * orders by identifier and then by priority and drives Equals. GetHashCode adds the two field
 * hashes, and ToString prints the identifier in decimal and the priority by its enum name.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SetPriority_SR : BaseSerializable
    {
        public ulong VolumeIdentifier { get; protected set; }
        public ProtectionGroupPriority_SR Priority { get; protected set; }

        public SetPriority_SR()
        {
            VolumeIdentifier = 0;
            // A new instance starts at PG_PRIORITY__LOW rather than at the enum's default value.
            Priority = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
        }
        public SetPriority_SR(ulong volumeIdentifier, ProtectionGroupPriority_SR priority)
        {
            VolumeIdentifier = volumeIdentifier;
            Priority = priority;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            s.Write("<{0:X}>", VolumeIdentifier);
            // The enum is written as its int value in hex, so a value of 10 is written as <A>.
            s.Write("<{0:X}>", (int)Priority);

            s.Write(">");
        }

        /// <summary>
        /// Returns false if the stream begins with containerEndChar. Otherwise it requires '&lt;',
        /// the identifier, the priority and '&gt;'.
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

            ulong volumeIdentifier = default(ulong);
            BaseSerializable.DeserializeUlong(s, '*', out volumeIdentifier);
            VolumeIdentifier = volumeIdentifier;

            ProtectionGroupPriority_SR priority = default(ProtectionGroupPriority_SR);
            BaseSerializable.DeserializeEnum<ProtectionGroupPriority_SR>(s, '*', out priority);
            Priority = priority;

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
            
            SetPriority_SR obj = (SetPriority_SR)o;
            
            
            compareResult = VolumeIdentifier.CompareTo(obj.VolumeIdentifier); 
            if (compareResult != 0)
                return compareResult;
            
            
            // Enum comparison follows the underlying numeric values, not the member names.
            compareResult = Priority.CompareTo(obj.Priority); 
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
            
            result += VolumeIdentifier.GetHashCode();
            
            // The hash is the sum of the two field hashes, so matching objects always produce the
            // same total.
            result += Priority.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("VolumeIdentifier=");
            text.Append(VolumeIdentifier.ToString());
            text.Append(" ");
            
            text.Append("Priority=");
            text.Append(Priority.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            // Any int from 0 to 99 is cast into the enum; C# allows values that have no named
            // member, and for those ToString prints the number.
            Priority = (ProtectionGroupPriority_SR)rand.Next(0, 100);
        }
    }
}
