/*
 * Pairs a 64-bit volume identifier with a DriverBm_SR and round-trips both on a stream in a fixed
 * order: '<', the identifier as bracketed hex, the bitmap's own text, then '>'. Deserialize reads
 * them back in that same order and replaces the bitmap with a newly parsed one. CompareTo orders
 * by identifier first and bitmap second, and it backs Equals. GetHashCode adds the two field
 * hashes.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SetBitmap_SR : BaseSerializable
    {
        public ulong VolumeIdentifier { get; protected set; }
        /// <summary>
        /// Expected to be non-null: Serialize, CompareTo, GetHashCode, ToString and SetRandom all
        /// use it without a null check, and the parameterless constructor supplies an empty one.
        /// </summary>
        public DriverBm_SR DriverBitmap { get; protected set; }

        public SetBitmap_SR()
        {
            VolumeIdentifier = 0;
            DriverBitmap = new DriverBm_SR();
        }
        public SetBitmap_SR(ulong volumeIdentifier, DriverBm_SR driverBitmap)
        {
            VolumeIdentifier = volumeIdentifier;
            DriverBitmap = driverBitmap;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            s.Write("<{0:X}>", VolumeIdentifier);
            // No presence flag is written, unlike GetFullBitmapRsp_SR, so the reader always
            // expects a bitmap straight after the identifier.
            DriverBitmap.Serialize(s);

            s.Write(">");
        }

        /// <summary>
        /// Returns false on a leading containerEndChar. Otherwise it reads the identifier and then
        /// the bitmap, and requires '&lt;' and '&gt;' around them.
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

            // A new bitmap is parsed and then assigned, so the one made by the constructor is
            // dropped rather than filled.
            DriverBm_SR driverBitmap = new DriverBm_SR();
            driverBitmap.Deserialize(s, '*');
            DriverBitmap = driverBitmap;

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
            
            SetBitmap_SR obj = (SetBitmap_SR)o;
            
            
            // The identifier decides first; for example, identifiers 2 and 7 give a negative
            // result whatever the bitmaps hold.
            compareResult = VolumeIdentifier.CompareTo(obj.VolumeIdentifier); 
            if (compareResult != 0)
                return compareResult;
            
            
            compareResult = DriverBitmap.CompareTo(obj.DriverBitmap); 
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
            
            result += DriverBitmap.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("VolumeIdentifier=");
            text.Append(VolumeIdentifier.ToString());
            text.Append(" ");
            
            text.Append("DriverBitmap=");
            text.Append(DriverBitmap.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            // Randomizes the existing bitmap in place rather than replacing it.
            DriverBitmap.SetRandom(rand);
        }
    }
}
