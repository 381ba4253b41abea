/*
 * Holds a volume identifier, a nested DiskLocationParams_SR and an unmap flag, and converts them
 * to and from a bracketed hexadecimal text form. Serialize writes '<', then each field as '<HEX>'
 * with the flag as 1 or 0, while the nested object writes its own brackets, and then '>'. The
 * two-argument Deserialize reads the same sequence back in the same order, and the one-argument
 * overload treats an immediate '*' as failure. CompareTo orders instances field by field, and
 * Equals and GetHashCode build on it.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class CreateLogVolumeWithUnmapSpec_SR : BaseSerializable
    {
        #region Members

        public ulong VolumeIdentifier { get; protected set; }
        public DiskLocationParams_SR Dlp { get; protected set; }
        public bool IsUnmapAllowed { get; protected set; }

        #endregion

        #region C'tors

        public CreateLogVolumeWithUnmapSpec_SR()
        {
            VolumeIdentifier = 0;
            Dlp = new DiskLocationParams_SR();
            IsUnmapAllowed = false;
        }

        public CreateLogVolumeWithUnmapSpec_SR(ulong volumeIdentifier, DiskLocationParams_SR dlp, bool isUnmapAllowed)
        {
            VolumeIdentifier = volumeIdentifier;
            Dlp = dlp;
            IsUnmapAllowed = isUnmapAllowed;
        }

        #endregion

        #region Serialize member functions

        /// <summary>
        /// Example: identifier 26 with unmapping allowed writes "&lt;&lt;1A&gt;", then Dlp's own
        /// text, then "&lt;1&gt;&gt;". Hex digits are uppercase and unpadded.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", VolumeIdentifier));
            Dlp.Serialize(s);
            s.Write(String.Format("<{0:X}>", IsUnmapAllowed ? 1 : 0));
            s.Write(">");
        }

        /// <summary>
        /// Returns false after reading one character when that character is containerEndChar, which
        /// lets a containing list or map stop its loop. Any first character other than that or
        /// '&lt;' throws. On an empty stream Read leaves the fresh cc[0] as '\0', so it throws too.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] cc = new char[2];
            s.Read(cc, 0, 1);
            if (cc[0] == containerEndChar)
                return false;

            if (cc[0] != '<')
                throw new FormatException("class serialization does not start with '<'");

            // Properties cannot be out arguments, so each field is read into a local first. Fields
            // assigned before a later exception keep their new values.
            ulong tmp_VolumeIdentifier = 0;
            DeserializeUlong(s, '*', out tmp_VolumeIdentifier);
            VolumeIdentifier = tmp_VolumeIdentifier;
            DiskLocationParams_SR tmp_Dlp = new DiskLocationParams_SR();
            tmp_Dlp.Deserialize(s, '*');
            Dlp = tmp_Dlp;
            bool tmp_IsUnmapAllowed = false;
            DeserializeBool(s, '*', out tmp_IsUnmapAllowed);
            IsUnmapAllowed = tmp_IsUnmapAllowed;

            s.Read(cc, 0, 1);
            if (cc[0] != '>')
                throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
                throw new FormatException("main class deserialization failed");
        }

        #endregion

        #region Equals & Compare

        /// <summary>
        /// Lexicographic over VolumeIdentifier, Dlp, then IsUnmapAllowed, where false sorts before
        /// true. For example, identifiers 5 and 7 return a negative value before Dlp is looked at.
        /// A null or differently typed argument throws, which Equals avoids by checking the type
        /// first.
        /// </summary>
        public override int CompareTo(object o)
        {
            int res;

            CreateLogVolumeWithUnmapSpec_SR obj = (CreateLogVolumeWithUnmapSpec_SR)o;
            res = VolumeIdentifier.CompareTo(obj.VolumeIdentifier);
            if (res != 0)
                return res;
            res = Dlp.CompareTo(obj.Dlp);
            if (res != 0)
                return res;
            res = IsUnmapAllowed.CompareTo(obj.IsUnmapAllowed);
            if (res != 0)
                return res;
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the field hashes, so instances that compare equal hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = 0;
            hc += VolumeIdentifier.GetHashCode();
            hc += Dlp.GetHashCode();
            hc += IsUnmapAllowed.GetHashCode();
            return hc;
        }

        #endregion

        public override string ToString()
        {
            var objsb = new System.Text.StringBuilder();
            objsb.Append("<");
            objsb.Append("VolumeIdentifier=");
            objsb.Append(VolumeIdentifier + " ");
            objsb.Append("Dlp=");
            objsb.Append(Dlp + " ");
            objsb.Append("IsUnmapAllowed=");
            objsb.Append(IsUnmapAllowed + " ");
            objsb.Append(">");
            return objsb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            VolumeIdentifier = NextUInt64(rand);
            // Dlp is randomized in place, so the existing nested instance is mutated rather than
            // replaced.
            Dlp.SetRandom(rand);
            IsUnmapAllowed = (((Byte)rand.Next(0, 1)) != 0);
        }
    }
}
