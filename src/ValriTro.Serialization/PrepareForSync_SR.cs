/*
 * Wraps a volume identifier and a nested MirrorSettings_SR record into one bracketed text record.
 * The nested record serializes and parses its own part of the stream, so the outer methods add
 * only the volume field and the surrounding brackets, and they must call the nested methods at the
 * same position. Ordering, equality, hashing, text output and randomizing all hand the nested part
 * to the nested record's own methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ValriTro.Serialization
{
    public class PrepareForSync_SR : BaseSerializable
    {
        public UInt64 VolumeIdentifier { get; protected set; }
        public MirrorSettings_SR MirrorSettings { get; protected set; }

        public PrepareForSync_SR()
        {
            VolumeIdentifier = 0;
            // Creating the nested record here gives Serialize, CompareTo, GetHashCode, ToString
            // and SetRandom a non-null object on a default-built instance.
            MirrorSettings = new MirrorSettings_SR();
        }

        public PrepareForSync_SR(UInt64 volumeIdentifier, MirrorSettings_SR mirrorSettings)
        {
            VolumeIdentifier = volumeIdentifier;
            MirrorSettings = mirrorSettings;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VolumeIdentifier));
            // The nested record's text is written between the volume field and the final '>', in
            // the position where Deserialize reads it.
            MirrorSettings.Serialize(s);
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
            // The parsed nested record replaces the current one, with '*' passed as its end
            // character.
            MirrorSettings_SR mirrorSettingsDeserialized = new MirrorSettings_SR();
            mirrorSettingsDeserialized.Deserialize(s, '*');
            MirrorSettings = mirrorSettingsDeserialized;
            // The outer record must close right after the nested record's text.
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

            PrepareForSync_SR other = (PrepareForSync_SR)o;

            num = VolumeIdentifier.CompareTo(other.VolumeIdentifier);
            if (num != 0) return num;

            // The nested record is compared only when the volume identifiers are equal.
            num = MirrorSettings.CompareTo(other.MirrorSettings);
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
            // The nested hash is added to the volume hash, so records that compare equal hash
            // alike when the nested type follows the same rule.
            hash += MirrorSettings.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorSettings=");
            // Embeds the nested record's own ToString text after the volume.
            sb.Append(MirrorSettings.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();

        }

        public override void SetRandom(Random rand)
        {
			VolumeIdentifier = NextUInt64(rand);
			// Changes the existing nested object in place instead of creating a new one.
			MirrorSettings.SetRandom(rand);
        }




 

    }
}
