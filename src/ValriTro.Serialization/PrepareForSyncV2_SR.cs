/*
 * Wraps a volume identifier and a nested MirrorSettingsV2_SR record so that both travel in one
 * bracketed text record. The nested record writes and reads its own part of the stream, so the
 * outer Serialize and Deserialize add only the volume field and the enclosing brackets, and they
 * must call the nested methods at the same position. Comparison, hashing, text output and
 * randomizing hand the nested part to the nested record's own methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ValriTro.Serialization
{
    public class PrepareForSyncV2_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public MirrorSettingsV2_SR MirrorSettingsV2 { get; protected set; }

        public PrepareForSyncV2_SR()
        {
            VolumeIdentifier = 0;
            // The default constructor creates a nested record so that Serialize, CompareTo,
            // GetHashCode, ToString and SetRandom have an object to call.
            MirrorSettingsV2 = new MirrorSettingsV2_SR();
        }

        public PrepareForSyncV2_SR(UInt64 volumeIdentifier, MirrorSettingsV2_SR mirrorSettingsV2)
        {
            VolumeIdentifier = volumeIdentifier;
            MirrorSettingsV2 = mirrorSettingsV2;
        }

        /// <summary>
        /// The nested record's output goes between the volume field and the closing '&gt;'; the
        /// reader expects it in exactly that position.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            MirrorSettingsV2.Serialize(s);
            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];

            s.Read(buffer, 0, 1);
            if (buffer[0] == containerEndChar) { return false; }
            if (buffer[0] != '<') { throw new FormatException("class serialization does not start with '<'"); }

            UInt64 volumeIdentifierDeserialized = 0;
            DeserializeUlong(s, '*', out volumeIdentifierDeserialized);
            VolumeIdentifier = volumeIdentifierDeserialized;
            // A fresh nested record replaces the existing one after it reads its own part, with
            // '*' passed as its end character.
            MirrorSettingsV2_SR mirrorSettingsV2Deserialized = new MirrorSettingsV2_SR();
            mirrorSettingsV2Deserialized.Deserialize(s, '*');
            MirrorSettingsV2 = mirrorSettingsV2Deserialized;
            // After the nested record, the next character must be the outer record's closing '>'.
            s.Read(buffer, 0, 1);
            if (buffer[0] != '>') { throw new FormatException("class serialization does not end with '>'"); }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) { throw new FormatException("main class deserialization failed"); }
        }

        public override int CompareTo(object o)
        {

            int num;

            PrepareForSyncV2_SR other = (PrepareForSyncV2_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            // Volume decides first, and only on a tie does the nested record's CompareTo decide.
            num = MirrorSettingsV2.CompareTo(other.MirrorSettingsV2);
            if (num != 0) return num;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj== null) return false;

            if (GetType() != obj.GetType()) return false;

            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            hash += VolumeIdentifier.GetHashCode();
            // Adds the nested record's hash to the volume hash, so equal records hash alike as
            // long as the nested type keeps the same rule.
            hash += MirrorSettingsV2.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorSettingsV2=");
            sb.Append(MirrorSettingsV2.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();

        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
			// Randomizes the existing nested object in place rather than replacing it.
			MirrorSettingsV2.SetRandom(rand);
        }




 

    }
}
