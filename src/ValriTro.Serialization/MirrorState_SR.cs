/*
 * Holds a mirror's live state in ten properties and converts it to and from a bracketed hex text
 * form, with one "<value>" token per field inside an outer "<" and ">". Serialize writes the
 * fields in declaration order and puts a presence flag before each of the two nullable checkpoint
 * ids. The two-argument Deserialize reads them back in that same order through the base class's
 * typed readers, and the one-argument overload wraps it for top-level use with '*' as the end
 * marker. CompareTo defines a field-by-field ordering that Equals reuses, and GetHashCode sums the
 * same fields so that equal instances hash equally.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Live state of a mirror: lifecycle, progress flags, monitor status, checkpoint details and
    /// rates. Two members are optional and carry presence flags on the wire.
    /// </summary>
    public class MirrorState_SR : BaseSerializable
    {
        /// <summary>
        /// The setters are protected, so code outside the class hierarchy can set these values only
        /// through the constructors, Deserialize or SetRandom.
        /// </summary>
        public ObjectState_SR ObjectState { get; protected set; }
        public bool IsCreatingMirror { get; protected set; }
        public bool IsCreatingView { get; protected set; }
        public ReturnCode_SR VolumeMoniorStatus { get; protected set; }
        public bool IsMirrorOnCriticalCheckpoint { get; protected set; }
        public bool IsCheckpointAvailable { get; protected set; }
        /// <summary>
        /// A null value is written as the flag "&lt;0&gt;" with no value token after it, so the
        /// wire form can tell it apart from a present id of 0.
        /// </summary>
        public UInt64? LatestCheckpointIdentifier { get; protected set; }
        /// <summary>
        /// Written as plain uppercase hex with no padding, so a rate of 1024 becomes "&lt;400&gt;".
        /// </summary>
        public uint HardenRateKbsPerSec { get; protected set; }
        public uint LatestCheckpointAgeMinutes { get; protected set; }
        /// <summary>
        /// Last field on the wire, just before the closing '&gt;'.
        /// </summary>
        public UInt64? CriticalCp { get; protected set; }

        /// <summary>
        /// The default describes a mirror that does not exist, with a success status and no
        /// checkpoints. Both optional checkpoint ids start as null.
        /// </summary>
        public MirrorState_SR()
            : base()
        {
            ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            IsCreatingMirror = false;
            IsCreatingView = false;
            VolumeMoniorStatus = ReturnCode_SR.RC__SUCCESS;
            IsMirrorOnCriticalCheckpoint = false;
            IsCheckpointAvailable = false;
            LatestCheckpointIdentifier = null;
            HardenRateKbsPerSec = 0;
            LatestCheckpointAgeMinutes = 0;
            CriticalCp = null;
        }

        /// <summary>
        /// Stores every argument as given with no range check. Enum arguments may hold values the
        /// enum does not name, and either nullable id may be null.
        /// </summary>
        public MirrorState_SR(ObjectState_SR objectState, bool isCreatingMirror, bool isCreatingView, ReturnCode_SR volumeMoniorStatus, bool isMirrorOnCriticalCheckpoint, bool isCheckpointAvailable, UInt64? latestCheckpointIdentifier, uint hardenRateKbsPerSec, uint latestCheckpointAgeMinutes, UInt64? criticalCp)
            : base()
        {
            ObjectState = objectState;
            IsCreatingMirror = isCreatingMirror;
            IsCreatingView = isCreatingView;
            VolumeMoniorStatus = volumeMoniorStatus;
            IsMirrorOnCriticalCheckpoint = isMirrorOnCriticalCheckpoint;
            IsCheckpointAvailable = isCheckpointAvailable;
            LatestCheckpointIdentifier = latestCheckpointIdentifier;
            HardenRateKbsPerSec = hardenRateKbsPerSec;
            LatestCheckpointAgeMinutes = latestCheckpointAgeMinutes;
            CriticalCp = criticalCp;
        }

        /// <summary>
        /// Enums are written as their int value in hex, and each optional id is preceded by a
        /// "&lt;1&gt;" or "&lt;0&gt;" flag. For example, a present CriticalCp of 4096 is written as
        /// "&lt;1&gt;&lt;1000&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // The outer '<' and the final '>' bracket the whole record. Deserialize checks both,
            // so a reader can tell where this record ends inside a larger stream.
            s.Write("<");
            // The cast to int makes {0:X} format the value as a plain number, so an enum value of
            // 3 is written as "<3>".
            s.Write(String.Format("<{0:X}>", (int)ObjectState));
            // Booleans are written as 1 or 0, which keeps every token numeric.
            s.Write(String.Format("<{0:X}>", IsCreatingMirror ? 1 : 0));
            s.Write(String.Format("<{0:X}>", IsCreatingView ? 1 : 0));
            s.Write(String.Format("<{0:X}>", (int)VolumeMoniorStatus));
            s.Write(String.Format("<{0:X}>", IsMirrorOnCriticalCheckpoint ? 1 : 0));
            s.Write(String.Format("<{0:X}>", IsCheckpointAvailable ? 1 : 0));
            // The flag and the value have to stay adjacent, because Deserialize reads the value
            // only right after a non-zero flag.
            int nonNullVariable1 = (LatestCheckpointIdentifier == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nonNullVariable1));
            if (nonNullVariable1 == 1)
            {
                // This runs only when the id is non-null, so the boxed value formatted here is the
                // underlying ulong. For example, 255 is written as "<FF>".
                s.Write(String.Format("<{0:X}>", LatestCheckpointIdentifier));
            }

            // Fixed fields sit between the two optional ones, so a reader must first take the
            // first flag and any value that follows before it reaches these.
            s.Write(String.Format("<{0:X}>", HardenRateKbsPerSec));
            s.Write(String.Format("<{0:X}>", LatestCheckpointAgeMinutes));
            int nonNullVariable2 = (CriticalCp == null) ? 0 : 1;
            s.Write(String.Format("<{0:X}>", nonNullVariable2));
            if (nonNullVariable2 == 1)
            {
                s.Write(String.Format("<{0:X}>", CriticalCp));
            }

            s.Write(">");
        }

        /// <summary>
        /// Mirrors Serialize field for field. The reading order, including where the two optional
        /// ids sit among the fixed fields, must match the writing order exactly.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            // Only c[0] is ever used. If the stream is already at its end, Read returns 0 and
            // leaves c[0] as '\0', so the start check below throws a FormatException unless
            // containerEndChar is '\0'.
            Char[] c = new Char[2];

            s.Read(c, 0, 1);
            // The end marker is checked before the '<' check, so a caller reading a sequence gets
            // false after exactly one character has been consumed.
            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }


            {
                ObjectState_SR serializerTempVar;
                // Each typed reader is given '*' as its end character. The fields are read
                // strictly in the order Serialize writes them.
                DeserializeEnum<ObjectState_SR>(s, '*', out serializerTempVar);
                ObjectState = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsCreatingMirror = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsCreatingView = serializerTempVar;
            }
            {
                ReturnCode_SR serializerTempVar;
                DeserializeEnum<ReturnCode_SR>(s, '*', out serializerTempVar);
                VolumeMoniorStatus = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsMirrorOnCriticalCheckpoint = serializerTempVar;
            }
            {
                Boolean serializerTempVar;
                DeserializeBool(s, '*', out serializerTempVar);
                IsCheckpointAvailable = serializerTempVar;
            }
            int nonNullVariable1;
            // When the flag is zero, no value follows and LatestCheckpointIdentifier is not
            // assigned here.
            DeserializeInt(s, '*', out nonNullVariable1);
            // Any non-zero flag counts as present, so a flag written as "<2>" is also followed by
            // a value read.
            if (nonNullVariable1 != 0)
            {
                LatestCheckpointIdentifier = new UInt64?();
                {
                    UInt64 serializerTempVar;
                    DeserializeUlong(s, '*', out serializerTempVar);
                    LatestCheckpointIdentifier = serializerTempVar;
                }
            }

            {
                UInt32 serializerTempVar;
                DeserializeUint(s, '*', out serializerTempVar);
                HardenRateKbsPerSec = serializerTempVar;
            }
            {
                UInt32 serializerTempVar;
                DeserializeUint(s, '*', out serializerTempVar);
                LatestCheckpointAgeMinutes = serializerTempVar;
            }
            int nonNullVariable2;
            // Same rule for CriticalCp. It is the last field before the closing '>'.
            DeserializeInt(s, '*', out nonNullVariable2);
            if (nonNullVariable2 != 0)
            {
                CriticalCp = new UInt64?();
                {
                    UInt64 serializerTempVar;
                    DeserializeUlong(s, '*', out serializerTempVar);
                    CriticalCp = serializerTempVar;
                }
            }

            // Reaching anything other than '>' here means the stream holds more fields, or
            // different ones, than this record expects.
            s.Read(c, 0, 1);
            // If the stream ends here, c[0] keeps the last character read earlier, and this check
            // sees that stale value.
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Top-level entry point. If the first character is the '*' marker, this throws instead of
        /// returning, so an empty record is never accepted here.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Lexicographic ordering in declaration order. Enums compare by underlying value, false
        /// sorts before true, and a null optional id sorts after a present one.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int serializer__temp__result;
            // The cast is not checked. A different type throws InvalidCastException, and a null o
            // gives null here and then throws NullReferenceException on the first field access.
            MirrorState_SR other = (MirrorState_SR)o;

            // Enum CompareTo compares the underlying values, so the order follows the numeric
            // values and not the names.
            serializer__temp__result = ObjectState.CompareTo(other.ObjectState);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsCreatingMirror.CompareTo(other.IsCreatingMirror);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsCreatingView.CompareTo(other.IsCreatingView);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = VolumeMoniorStatus.CompareTo(other.VolumeMoniorStatus);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsMirrorOnCriticalCheckpoint.CompareTo(other.IsMirrorOnCriticalCheckpoint);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = IsCheckpointAvailable.CompareTo(other.IsCheckpointAvailable);
            if (serializer__temp__result != 0) return serializer__temp__result;

            {
                Boolean isNull = (LatestCheckpointIdentifier == null);
                Boolean otherIsNull = (other.LatestCheckpointIdentifier == null);

                // false.CompareTo(true) is -1. If this id is present and the other is null, the
                // result is -1 and this instance sorts first.
                serializer__temp__result = isNull.CompareTo(otherIsNull);
                if (serializer__temp__result != 0) return serializer__temp__result;
                if (isNull == false)
                {
                    // Reached only when both flags are false, so both Value accesses are on
                    // present ids.
                    serializer__temp__result = LatestCheckpointIdentifier.Value.CompareTo(other.LatestCheckpointIdentifier.Value);
                    if (serializer__temp__result != 0) return serializer__temp__result;
                }
            }

            serializer__temp__result = HardenRateKbsPerSec.CompareTo(other.HardenRateKbsPerSec);
            if (serializer__temp__result != 0) return serializer__temp__result;

            serializer__temp__result = LatestCheckpointAgeMinutes.CompareTo(other.LatestCheckpointAgeMinutes);
            if (serializer__temp__result != 0) return serializer__temp__result;

            {
                Boolean isNull = (CriticalCp == null);
                Boolean otherIsNull = (other.CriticalCp == null);

                serializer__temp__result = isNull.CompareTo(otherIsNull);
                if (serializer__temp__result != 0) return serializer__temp__result;
                // CriticalCp is the last field, so when both are null the instances are equal and
                // the method can return at once.
                if (isNull == true) return 0;


                // Reached only when both CriticalCp values are present, since equal flags with
                // isNull false means neither is null.
                serializer__temp__result = CriticalCp.Value.CompareTo(other.CriticalCp.Value);
                if (serializer__temp__result != 0) return serializer__temp__result;

            }

            return 0;
        }
        public override bool Equals(Object obj)
        {
            // Requiring the exact same runtime type means CompareTo is only reached with an object
            // it can cast, and a null obj never gets there.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.CompareTo(obj) == 0;
        }
        /// <summary>
        /// Sum of the field hashes. Null nullable ids contribute 0, which matches Equals treating
        /// two nulls as equal.
        /// </summary>
        public override int GetHashCode()
        {
            // Addition is order-independent, so states that differ only by swapped bool values,
            // such as IsCreatingMirror true with IsCreatingView false and the reverse, hash alike.
            // This is allowed, because only unequal-hash-for-equal-objects would break consistency
            // with Equals.
            int hashCode = 0;
            hashCode += ObjectState.GetHashCode();
            hashCode += IsCreatingMirror.GetHashCode();
            hashCode += IsCreatingView.GetHashCode();
            hashCode += VolumeMoniorStatus.GetHashCode();
            hashCode += IsMirrorOnCriticalCheckpoint.GetHashCode();
            hashCode += IsCheckpointAvailable.GetHashCode();
            hashCode += LatestCheckpointIdentifier.GetHashCode();
            hashCode += HardenRateKbsPerSec.GetHashCode();
            hashCode += LatestCheckpointAgeMinutes.GetHashCode();
            hashCode += CriticalCp.GetHashCode();
            return hashCode;
        }
        public override string ToString()
        {
            // This text is for reading, not parsing. Numbers appear in decimal here, while
            // Serialize writes hex, so an id of 4096 shows as "4096" here but is written as
            // "1000".
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("ObjectState=");
            s.Append(ObjectState.ToString());
            s.Append(" ");
            s.Append("IsCreatingMirror=");
            s.Append(IsCreatingMirror.ToString());
            s.Append(" ");
            s.Append("IsCreatingView=");
            s.Append(IsCreatingView.ToString());
            s.Append(" ");
            s.Append("VolumeMoniorStatus=");
            s.Append(VolumeMoniorStatus.ToString());
            s.Append(" ");
            s.Append("IsMirrorOnCriticalCheckpoint=");
            s.Append(IsMirrorOnCriticalCheckpoint.ToString());
            s.Append(" ");
            s.Append("IsCheckpointAvailable=");
            s.Append(IsCheckpointAvailable.ToString());
            s.Append(" ");
            s.Append("LatestCheckpointIdentifier=");
            // "NA" marks a missing id, so it cannot be confused with id 0.
            if (LatestCheckpointIdentifier == null)
            {
                s.Append("NA");
            }
            else
            {
                // A present nullable prints its underlying number in decimal.
                s.Append(LatestCheckpointIdentifier.ToString());
            }

            s.Append(" ");
            s.Append("HardenRateKbsPerSec=");
            s.Append(HardenRateKbsPerSec.ToString());
            s.Append(" ");
            s.Append("LatestCheckpointAgeMinutes=");
            s.Append(LatestCheckpointAgeMinutes.ToString());
            s.Append(" ");
            s.Append("CriticalCp=");
            if (CriticalCp == null)
            {
                s.Append("NA");
            }
            else
            {
                s.Append(CriticalCp.ToString());
            }

            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }
        /// <summary>
        /// Test helper that overwrites every field. Enum values are drawn from 0 to 99 whether or
        /// not the enum defines them. Each optional id is present with roughly even odds.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // C# allows any int to be cast to an enum, so random states can include values the
            // enum does not name. Serialize and Deserialize still round-trip them as ints.
            ObjectState = (ObjectState_SR)rand.Next(0, (int)(100u));

            IsCreatingMirror = rand.Next(0, (int)(1u)) != 0;

            IsCreatingView = rand.Next(0, (int)(1u)) != 0;

            VolumeMoniorStatus = (ReturnCode_SR)rand.Next(0, (int)(100u));

            IsMirrorOnCriticalCheckpoint = rand.Next(0, (int)(1u)) != 0;

            IsCheckpointAvailable = rand.Next(0, (int)(1u)) != 0;

            // Next(0, Int32.MaxValue) returns 0 through Int32.MaxValue - 1, and an odd draw makes
            // the id present.
            bool nonNullVariable1 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (nonNullVariable1)
            {
                LatestCheckpointIdentifier = new UInt64?();
                LatestCheckpointIdentifier = NextUInt64(rand);
            }
            else
            {
                LatestCheckpointIdentifier = null;
            }

            HardenRateKbsPerSec = NextUInt32(rand);

            LatestCheckpointAgeMinutes = NextUInt32(rand);

            // A separate draw from the one for LatestCheckpointIdentifier, so the two ids are
            // present or null independently of each other.
            bool nonNullVariable2 = rand.Next(0, Int32.MaxValue) % 2 != 0;
            if (nonNullVariable2)
            {
                CriticalCp = new UInt64?();
                CriticalCp = NextUInt64(rand);
            }
            else
            {
                CriticalCp = null;
            }
        }

    }
}
