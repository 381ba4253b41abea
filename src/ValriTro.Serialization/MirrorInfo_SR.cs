/*
 * Converts a mirror description to and from a bracketed text format, and also compares, hashes,
 * prints and randomly fills it. Serialize writes each field in declaration order as a '<…>' token.
 * The nested MirrorSettings_SR and DiskLocationParams_SR objects write their own bracketed blocks
 * inside the outer one. Deserialize(StreamReader, char) reads the fields back in the same order
 * and relies on the base class helpers for each primitive, so both methods must change together.
 * CompareTo drives Equals, and GetHashCode draws on the same fields.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    public class MirrorInfo_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }
        public MirrorSettings_SR MirrorSettings { get; protected set; }
        /// <summary>
        /// Optional value: it is written to the stream only when it is non-null, behind a 0/1
        /// presence flag.
        /// </summary>
        public UInt64? ProtectedVolumeIdentifier { get; protected set; }
        /// <summary>
        /// Optional nested object with the same presence-flag treatment as
        /// ProtectedVolumeIdentifier; null is allowed throughout.
        /// </summary>
        public DiskLocationParams_SR Dlp { get; protected set; }
        public bool IsRdm { get; protected set; }
        public string OwnersIdentifierGuid { get; protected set; }

        /// <summary>
        /// Serialize, CompareTo and GetHashCode use MirrorSettings and OwnersIdentifierGuid without
        /// null checks, so these defaults keep a fresh instance usable.
        /// </summary>
        public MirrorInfo_SR()
            : base()
        {
            MirrorIdentifier = 0;
            MirrorSettings = new MirrorSettings_SR();
            ProtectedVolumeIdentifier = null;
            Dlp = null;
            IsRdm = false;
            OwnersIdentifierGuid = "";
        }

        /// <summary>
        /// References are stored as passed, with no null checks, so callers must supply a non-null
        /// mirrorSettings and ownersIdentifierGuid.
        /// </summary>
        public MirrorInfo_SR(ulong mirrorIdentifier, MirrorSettings_SR mirrorSettings, UInt64? protectedVolumeIdentifier, DiskLocationParams_SR dlp, bool isRdm, string ownersIdentifierGuid)
            : base()
        {
            MirrorIdentifier = mirrorIdentifier;
            MirrorSettings = mirrorSettings;
            ProtectedVolumeIdentifier = protectedVolumeIdentifier;
            Dlp = dlp;
            IsRdm = isRdm;
            OwnersIdentifierGuid = ownersIdentifierGuid;
        }

        /// <summary>
        /// Output opens with '&lt;', then one token per field, then '&gt;'. Example:
        /// MirrorIdentifier 255 gives "&lt;FF&gt;", followed by the settings block, "&lt;0&gt;" for
        /// an absent ProtectedVolumeIdentifier, and so on.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", MirrorIdentifier));
            MirrorSettings.Serialize(s);
            // The presence flag lets the reader know whether a value token follows; without it, a
            // null and a value could not be told apart.
            int nonNullVariable1 = (ProtectedVolumeIdentifier == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nonNullVariable1));
            if (nonNullVariable1 == 1)
            {
                s.Write(String.Format("<{0:X}>", ProtectedVolumeIdentifier));
            }

            int nonNullVariable2 = (Dlp == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nonNullVariable2));
            if (nonNullVariable2 == 1)
            {
                Dlp.Serialize(s);
            }

            s.Write(String.Format("<{0:X}>", IsRdm ? 1 : 0));
            // The string is written between bare double quotes with no escaping, so a quote inside
            // the value would end it early on read; such values are rejected here instead.
            if (OwnersIdentifierGuid.Contains("\""))
                throw new Exception(
                    "serializer cannot serialize strings with double quotes (\") member name=OwnersIdentifierGuid val=" +
                    OwnersIdentifierGuid);
            s.Write("<\"" + OwnersIdentifierGuid + "\">");
            s.Write(">");
        }

        /// <summary>
        /// Returns false, having read one character, when the stream is at containerEndChar; this
        /// is how a caller can detect that no object follows. Any other first character must be
        /// '&lt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            Char[] c = new Char[2];

            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }


            {
                UInt64 serializerTempVar;
                // Each field read passes '*' as its end character, so a nested field is expected
                // to be present rather than an empty container.
                DeserializeUlong(s, '*', out serializerTempVar);
                MirrorIdentifier = serializerTempVar;
            }
            {
                MirrorSettings_SR serializerTempClass = new MirrorSettings_SR();
                serializerTempClass.Deserialize(s, '*');
                MirrorSettings = serializerTempClass;
            }
            int nonNullVariable1;
            DeserializeInt(s, '*', out nonNullVariable1);
            // Any nonzero flag counts as present, which matches the 0/1 that Serialize writes.
            if (nonNullVariable1 != 0)
            {
                ProtectedVolumeIdentifier = new UInt64?();
                {
                    UInt64 serializerTempVar;
                    DeserializeUlong(s, '*', out serializerTempVar);
                    ProtectedVolumeIdentifier = serializerTempVar;
                }
            }

            int nonNullVariable2;
            DeserializeInt(s, '*', out nonNullVariable2);
            if (nonNullVariable2 != 0)
            {
                Dlp = new DiskLocationParams_SR();
                {
                    DiskLocationParams_SR serializerTempClass = new DiskLocationParams_SR();
                    serializerTempClass.Deserialize(s, '*');
                    Dlp = serializerTempClass;
                }
            }

            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsRdm = serializerTempVar;
            }
            {
                String serializerTempVar;
                DeserializeString(s, '*', out serializerTempVar);
                OwnersIdentifierGuid = serializerTempVar;
            }

            // The closing '>' must come right after the last field; extra or missing fields
            // surface here as a FormatException.
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level entry point: an empty container at the start of the stream is treated as an
        /// error, not as a null object.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Orders lexicographically by field in declaration order and returns at the first
        /// difference. An argument of another type throws InvalidCastException from the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int serializer__temp__result;
            MirrorInfo_SR other = (MirrorInfo_SR)o;


            serializer__temp__result = MirrorIdentifier.CompareTo(other.MirrorIdentifier);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = MirrorSettings.CompareTo(other.MirrorSettings);
            if (serializer__temp__result != 0) return serializer__temp__result;

            {
                Boolean isNull = (ProtectedVolumeIdentifier == null);
                Boolean otherIsNull = (other.ProtectedVolumeIdentifier == null);

                // Because false sorts before true, a null value sorts after a non-null one.
                // Example: this null, other set gives true.CompareTo(false) = 1.
                serializer__temp__result = isNull.CompareTo(otherIsNull);
                if (serializer__temp__result != 0) return serializer__temp__result;
                if (isNull == false)
                {
                    serializer__temp__result = ProtectedVolumeIdentifier.Value.CompareTo(other.ProtectedVolumeIdentifier.Value);
                    if (serializer__temp__result != 0) return serializer__temp__result;
                }
            }
            {
                Boolean isNull = (Dlp == null);
                Boolean otherIsNull = (other.Dlp == null);

                serializer__temp__result = isNull.CompareTo(otherIsNull);
                if (serializer__temp__result != 0) return serializer__temp__result;
                if (isNull == false)
                {
                    serializer__temp__result = Dlp.CompareTo(other.Dlp);
                    if (serializer__temp__result != 0) return serializer__temp__result;
                }
            }

            serializer__temp__result = IsRdm.CompareTo(other.IsRdm);
            if (serializer__temp__result != 0) return serializer__temp__result;

            // string.CompareTo uses culture-sensitive comparison, not ordinal order.
            serializer__temp__result = OwnersIdentifierGuid.CompareTo(other.OwnersIdentifierGuid);
            if (serializer__temp__result != 0) return serializer__temp__result;

            return 0;
        }
        /// <summary>
        /// The exact type check runs first, so CompareTo's cast cannot fail here.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }
        /// <summary>
        /// Sums the field hashes, so instances that are equal under CompareTo give the same sum as
        /// long as each field's hash agrees with its comparison. A nullable with no value hashes to
        /// 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            hashCode += MirrorIdentifier.GetHashCode();
            hashCode += MirrorSettings.GetHashCode();
            hashCode += ProtectedVolumeIdentifier.GetHashCode();
            hashCode += (Dlp == null) ? 0 : Dlp.GetHashCode();
            hashCode += IsRdm.GetHashCode();
            hashCode += OwnersIdentifierGuid.GetHashCode();
            return hashCode;
        }
        /// <summary>
        /// Debug text with "NA" standing for absent optional fields; it is not the serialized form.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("MirrorIdentifier=");
            s.Append(MirrorIdentifier.ToString());
            s.Append(" ");
            s.Append("MirrorSettings=");
            s.Append(MirrorSettings.ToString());
            s.Append(" ");
            s.Append("ProtectedVolumeIdentifier=");
            if (ProtectedVolumeIdentifier == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(ProtectedVolumeIdentifier.ToString());
            }

            s.Append(" ");
            s.Append("Dlp=");
            if (Dlp == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(Dlp.ToString());
            }

            s.Append(" ");
            s.Append("IsRdm=");
            s.Append(IsRdm.ToString());
            s.Append(" ");
            s.Append("OwnersIdentifierGuid=");
            s.Append(OwnersIdentifierGuid.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }
        /// <summary>
        /// Each optional field is present or null on a roughly even chance, based on the parity of
        /// a random int.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            MirrorIdentifier = NextUInt64(rand);
            MirrorSettings.SetRandom(rand);
            bool nonNullVariable1 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (nonNullVariable1)
            {
                ProtectedVolumeIdentifier = new UInt64?();
                ProtectedVolumeIdentifier = NextUInt64(rand);
            }
            else
            {
                ProtectedVolumeIdentifier = null;
            }

            bool nonNullVariable2 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (nonNullVariable2)
            {
                // A fresh object is created before randomizing so that a previously null Dlp can
                // be filled.
                Dlp = new DiskLocationParams_SR();
                Dlp.SetRandom(rand);
            }
            else
            {
                Dlp = null;
            }

            IsRdm = rand.Next(0, (int)(1u)) != 0;

            OwnersIdentifierGuid = RandomString(rand);
        }

    }
}
