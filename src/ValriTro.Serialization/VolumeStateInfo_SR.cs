/*
 * Holds two flags and a BitmapModeReasons_SR value and round-trips them on a stream as three
 * bracketed hex fields inside the class brackets. The flags go out as 1 or 0 and the reason as its
 * int value, in the order IsOwner, HasBm, BmReason, and Deserialize reads them back in the same
 * order. CompareTo compares the fields in that order and backs Equals. GetHashCode sums the three
 * field hashes.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class VolumeStateInfo_SR : BaseSerializable
    {
        public bool IsOwner { get; protected set; }
        public bool HasBm { get; protected set; }
        public BitmapModeReasons_SR BmReason { get; protected set; }

        public VolumeStateInfo_SR()
        {
            IsOwner = false;
            HasBm = false;
            // A new instance starts with both flags false and the reason set to
            // BM_MODE_REASON__NONE.
            BmReason = BitmapModeReasons_SR.BM_MODE_REASON__NONE;
        }
        public VolumeStateInfo_SR(bool isOwner, bool hasBm, BitmapModeReasons_SR bmReason)
        {
            IsOwner = isOwner;
            HasBm = hasBm;
            BmReason = bmReason;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            // Bools are written as 1 or 0, so true, false and reason 3 produce <<1><0><3>>.
            s.Write("<{0:X}>", IsOwner ? 1 : 0 );
            s.Write("<{0:X}>", HasBm ? 1 : 0 );
            s.Write("<{0:X}>", (int)BmReason);

            s.Write(">");
        }

        /// <summary>
        /// Returns false on a leading containerEndChar. Otherwise it expects '&lt;', three fields
        /// and '&gt;', and throws FormatException on a wrong outer marker.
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

            bool isOwner = default(bool);
            // The fields must be read in the same order Serialize writes them: IsOwner, then
            // HasBm, then BmReason.
            BaseSerializable.DeserializeBool(s, '*', out isOwner);
            IsOwner = isOwner;

            bool hasBm = default(bool);
            BaseSerializable.DeserializeBool(s, '*', out hasBm);
            HasBm = hasBm;

            BitmapModeReasons_SR bmReason = default(BitmapModeReasons_SR);
            BaseSerializable.DeserializeEnum<BitmapModeReasons_SR>(s, '*', out bmReason);
            BmReason = bmReason;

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
            
            VolumeStateInfo_SR obj = (VolumeStateInfo_SR)o;
            
            
            // false sorts before true, so a non-owner comes before an owner regardless of the
            // other fields.
            compareResult = IsOwner.CompareTo(obj.IsOwner); 
            if (compareResult != 0)
                return compareResult;
            
            
            compareResult = HasBm.CompareTo(obj.HasBm); 
            if (compareResult != 0)
                return compareResult;
            
            
            // The reason is compared only when both flags match, using the enum's numeric values.
            compareResult = BmReason.CompareTo(obj.BmReason); 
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
            
            // bool hashes are 1 for true and 0 for false, so the two flags add at most 2 to the
            // reason's hash.
            result += IsOwner.GetHashCode();
            
            result += HasBm.GetHashCode();
            
            result += BmReason.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("IsOwner=");
            text.Append(IsOwner.ToString());
            text.Append(" ");
            
            text.Append("HasBm=");
            text.Append(HasBm.ToString());
            text.Append(" ");
            
            text.Append("BmReason=");
            text.Append(BmReason.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            IsOwner = rand.Next(0, 1) == 0 ? false : true;
            HasBm = rand.Next(0, 1) == 0 ? false : true;
            // Any int from 0 to 99 is cast into the enum, whether or not it names a member.
            BmReason = (BitmapModeReasons_SR)rand.Next(0, 100);
        }
    }
}
