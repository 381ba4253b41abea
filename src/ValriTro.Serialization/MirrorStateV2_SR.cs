/*
 * Holds the state of a mirror and converts it to and from bracketed hexadecimal text. Its fields
 * are two enum values, four flags, two counters and three optional 64-bit checkpoint values.
 * Serialize and Deserialize walk these eleven fields in one fixed order. Each optional value is
 * preceded by a 0/1 presence flag, and the value itself appears only when the flag is set.
 * CompareTo orders instances by the same fields in the same order. Equals delegates to CompareTo,
 * and GetHashCode sums the field hashes so equal instances hash alike.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    /**
     * Stucture mapping the status of a VPG mirror in client-server context. 
     */
    public class MirrorStateV2_SR : BaseSerializable
    {
        /** Internal status of VPG */
        public ObjectState_SR ObjectState { get; protected set; }

        /** True iff the mirror creation job is currently at progress (on the
         * recovery site of unprotected VPGs). */
        public bool IsCreatingMirror { get; protected set; }

        /** True iff the recovery site view creation job is currently at progress. */
        public bool IsCreatingView { get; protected set; }

        /** A return code for volume monitoring status reported by lower layer
         * (CompleteListVolumes request). */
        public ReturnCode_SR VolumeMoniorStatus { get; protected set; }

        /** True iff a current mirror creation job is currently at progress on
         * the recovery site and the current mirror state (data till the
         * CreateMirror journal write mark) has been applied to mirror. This
         * property protects us from applying non-applicable data (movements or
         * UD) on the mirror while it is being created. */
        public bool IsMirrorOnCriticalCheckpoint { get; protected set; }

        /** True iff at least one cp exists. does not guarantee mirror move is enabled. */
        public bool IsCheckpointAvailable { get; protected set; }

        /** Latest checkpoint identifier. uint64 UUID in Java. Not guaranteed to
         * check IsCheckpointAvailable. */
        public ulong? LatestCheckpointIdentifier { get; protected set; }

        /** VPG's activity in terms of data hardening into volumes relative to time */
        public uint HardenRateKbsPerSec { get; protected set; }

        /** Current age of latest valid checkpoint measurement (not including
         * pending address UD, etc.) */
        public uint LatestCheckpointAgeMinutes { get; protected set; }

        /** Critical checkpoint. Complete failover is only by moving the mirror to
         * this state or earlier. */
        public ulong? CriticalCp { get; protected set; }

        /** Not null iff a validation check is in progress and the mirror is
           moving forward from its CriticalCp to the current sequence number */
        public ulong? IncrementalReadCheckpoint { get; protected set; }

        /// <summary>
        /// The default describes a mirror with no known checkpoints: all three optional values are
        /// null, so each serializes as a single &lt;0&gt; flag with no value after it.
        /// </summary>
        public MirrorStateV2_SR()
        {
            this.ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            this.IsCreatingMirror = false;
            this.IsCreatingView = false;
            this.VolumeMoniorStatus = ReturnCode_SR.RC__SUCCESS;
            this.IsMirrorOnCriticalCheckpoint = false;
            this.IsCheckpointAvailable = false;

            this.LatestCheckpointIdentifier = null;

            this.HardenRateKbsPerSec = 0;
            this.LatestCheckpointAgeMinutes = 0;
            this.CriticalCp = null;
            this.IncrementalReadCheckpoint = null;
        }

        /// <summary>
        /// Values are stored exactly as given, with no cross-field check. For example
        /// IsCheckpointAvailable=false together with a non-null LatestCheckpointIdentifier is
        /// accepted.
        /// </summary>
        public MirrorStateV2_SR(
            ObjectState_SR objectState,
            bool isCreatingMirror,
            bool isCreatingView,
            ReturnCode_SR volumeMoniorStatus,
            bool isMirrorOnCriticalCheckpoint,
            bool isCheckpointAvailable,
            ulong? latestCheckpointIdentifier,
            uint hardenRateKbsPerSec,
            uint latestCheckpointAgeMinutes,
            ulong? criticalCp,
            ulong? incrementalReadCheckpoint)
        {
            this.ObjectState = objectState;
            this.IsCreatingMirror = isCreatingMirror;
            this.IsCreatingView = isCreatingView;
            this.VolumeMoniorStatus = volumeMoniorStatus;
            this.IsMirrorOnCriticalCheckpoint = isMirrorOnCriticalCheckpoint;
            this.IsCheckpointAvailable = isCheckpointAvailable;

            this.LatestCheckpointIdentifier = latestCheckpointIdentifier;

            this.HardenRateKbsPerSec = hardenRateKbsPerSec;
            this.LatestCheckpointAgeMinutes = latestCheckpointAgeMinutes;
            this.CriticalCp = criticalCp;

            this.IncrementalReadCheckpoint = incrementalReadCheckpoint;
        }

        /// <summary>
        /// Enums are written as their int values and flags as 1 or 0, all in hexadecimal inside
        /// their own brackets, between an outer '&lt;' and '&gt;'.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(string.Format("<{0:X}>", (int)ObjectState));
            s.Write(string.Format("<{0:X}>", (IsCreatingMirror ? 1 : 0)));
            s.Write(string.Format("<{0:X}>", (IsCreatingView ? 1 : 0)));
            s.Write(string.Format("<{0:X}>", (int)VolumeMoniorStatus));
            s.Write(string.Format("<{0:X}>", (IsMirrorOnCriticalCheckpoint ? 1 : 0)));
            s.Write(string.Format("<{0:X}>", (IsCheckpointAvailable ? 1 : 0)));

            // Presence flag for the optional value. For example LatestCheckpointIdentifier=255 is
            // written as <1><FF>, and null is written as <0> alone, so a reader must look at the
            // flag before it tries to read a value.
            int hasNullableValue = LatestCheckpointIdentifier.HasValue ? 1 : 0;
            s.Write(string.Format("<{0:X}>", hasNullableValue));
            if (hasNullableValue != 0)
            {              
                // Formatting the nullable boxes its underlying ulong, so {0:X} prints the number
                // itself in hexadecimal.
                s.Write(string.Format("<{0:X}>", LatestCheckpointIdentifier));
            }

            s.Write(string.Format("<{0:X}>", HardenRateKbsPerSec));
            s.Write(string.Format("<{0:X}>", LatestCheckpointAgeMinutes));

            // The same flag-then-value pattern repeats for CriticalCp and
            // IncrementalReadCheckpoint, reusing the same flag variable.
            hasNullableValue = CriticalCp.HasValue ? 1 : 0;
            s.Write(string.Format("<{0:X}>", hasNullableValue));
            if (hasNullableValue != 0)
            {
                s.Write(string.Format("<{0:X}>", CriticalCp));
            }

            hasNullableValue = IncrementalReadCheckpoint.HasValue ? 1 : 0;
            s.Write(string.Format("<{0:X}>", hasNullableValue));
            if (hasNullableValue != 0)
            {
                s.Write(string.Format("<{0:X}>", IncrementalReadCheckpoint));
            }
            // The closing bracket follows the last optional field, whether or not that field wrote
            // a value.
            s.Write(">");
        }

        /// <summary>
        /// Reads the fields in the same order Serialize writes them. The first-character rule
        /// matches the other serializable types: containerEndChar means there is no object here and
        /// false is returned, and anything other than '&lt;' throws.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] v = new char[2];

            s.Read(v, 0, 1);
            if (v[0] == containerEndChar)
            {
                return false;
            }
            if (v[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            ObjectState_SR tmpObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
            // Enum and flag fields go through the shared BaseSerializable helpers, each given '*'
            // as the end marker.
            BaseSerializable.DeserializeEnum(s, '*', out tmpObjectState);
            ObjectState = tmpObjectState;

            bool tmpIsCreatingMirror = false;
            BaseSerializable.DeserializeBool(s, '*', out tmpIsCreatingMirror);
            IsCreatingMirror = tmpIsCreatingMirror;

            bool tmpIsCreatingView = false;
            BaseSerializable.DeserializeBool(s, '*', out tmpIsCreatingView);
            IsCreatingView = tmpIsCreatingView;

            ReturnCode_SR tmpVolumeMoniorStatus = ReturnCode_SR.RC__SUCCESS;
            BaseSerializable.DeserializeEnum(s, '*', out tmpVolumeMoniorStatus);
            VolumeMoniorStatus = tmpVolumeMoniorStatus;

            bool tmpIsMirrorOnCriticalCheckpoint = false;
            BaseSerializable.DeserializeBool(s, '*', out tmpIsMirrorOnCriticalCheckpoint);
            IsMirrorOnCriticalCheckpoint = tmpIsMirrorOnCriticalCheckpoint;

            bool tmpIsCheckpointAvailable = false;
            BaseSerializable.DeserializeBool(s, '*', out tmpIsCheckpointAvailable);
            IsCheckpointAvailable = tmpIsCheckpointAvailable;
            
            int hasNullableValue;
            // The flag is parsed as an int. Any non-zero value, not only 1, means a value follows.
            BaseSerializable.DeserializeInt(s, '*', out hasNullableValue);
            // When the flag is zero the property is reset to null.
            LatestCheckpointIdentifier = null;
            if (hasNullableValue != 0)
            {
                // The property is set to 0 before the read, so if DeserializeUlong throws, the
                // property holds 0 rather than null.
                LatestCheckpointIdentifier = 0uL;
                ulong tmpLatestCheckpointIdentifier = 0uL;
                BaseSerializable.DeserializeUlong(s, '*', out tmpLatestCheckpointIdentifier);
                LatestCheckpointIdentifier = tmpLatestCheckpointIdentifier;
            }

            uint tmpHardenRateKbsPerSec = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpHardenRateKbsPerSec);
            HardenRateKbsPerSec = tmpHardenRateKbsPerSec;

            uint tmpLatestCheckpointAgeMinutes = 0u;
            BaseSerializable.DeserializeUint(s, '*', out tmpLatestCheckpointAgeMinutes);
            LatestCheckpointAgeMinutes = tmpLatestCheckpointAgeMinutes;

            // The flag for CriticalCp sits directly after the two counters. This position must
            // match Serialize, or the flag would be read from a counter's text.
            BaseSerializable.DeserializeInt(s, '*', out hasNullableValue);
            CriticalCp = null;
            if (hasNullableValue != 0)
            {
                CriticalCp = 0uL;
                ulong tmpCriticalCp = 0uL;
                BaseSerializable.DeserializeUlong(s, '*', out tmpCriticalCp);
                CriticalCp = tmpCriticalCp;
            }

            // The last optional field is handled the same way as the two before it.
            BaseSerializable.DeserializeInt(s, '*', out hasNullableValue);
            IncrementalReadCheckpoint = null;
            if (hasNullableValue != 0)
            {
                IncrementalReadCheckpoint = 0uL;
                ulong tmpIncrementalReadCheckpoint = 0uL;
                BaseSerializable.DeserializeUlong(s, '*', out tmpIncrementalReadCheckpoint);
                IncrementalReadCheckpoint = tmpIncrementalReadCheckpoint;
            }

            // Any text left before the closing bracket, for example a value written without its
            // flag, makes this check fail.
            s.Read(v, 0, 1);
            if (v[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// A top-level read in which '*' arrives where the opening '&lt;' should be is reported as
        /// a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Lexicographic comparison: the first field that differs decides the result. Enums compare
        /// by their underlying values, and flags compare with false before true.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int d;
            MirrorStateV2_SR other = (MirrorStateV2_SR)o;

            d = this.ObjectState.CompareTo(other.ObjectState);
            if (d != 0)
                return d;

            d = this.IsCreatingMirror.CompareTo(other.IsCreatingMirror);
            if (d != 0)
                return d;

            d = this.IsCreatingView.CompareTo(other.IsCreatingView);
            if (d != 0)
                return d;

            d = this.VolumeMoniorStatus.CompareTo(other.VolumeMoniorStatus);
            if (d != 0)
                return d;

            d = this.IsMirrorOnCriticalCheckpoint.CompareTo(other.IsMirrorOnCriticalCheckpoint);
            if (d != 0)
                return d;
            
            d = this.IsCheckpointAvailable.CompareTo(other.IsCheckpointAvailable);
            if (d != 0)
                return d;
            
            // For bool, false sorts before true, so an object whose value is null sorts after one
            // that has a value. For example this=null and other=5 gives nullA=true and
            // nullB=false, which is a positive result.
            bool nullA = this.LatestCheckpointIdentifier == null;
            bool nullB = other.LatestCheckpointIdentifier == null;
            d = nullA.CompareTo(nullB);
            if (d != 0)
                return d;
            
            // Both sides are non-null here because their null flags matched. The other side's
            // nullable is boxed to its ulong for CompareTo(object).
            if (!nullA)
            {
                ulong a = (ulong)this.LatestCheckpointIdentifier;
                d = a.CompareTo(other.LatestCheckpointIdentifier);
                
                if (d != 0)
                    return d;
            }
            
            d = this.HardenRateKbsPerSec.CompareTo(other.HardenRateKbsPerSec);
            if (d != 0)
                return d;

            d = this.LatestCheckpointAgeMinutes.CompareTo(other.LatestCheckpointAgeMinutes);
            if (d != 0)
                return d;

            // The same null-last rule applies to CriticalCp and then to IncrementalReadCheckpoint.
            nullA = this.CriticalCp == null;
            nullB = other.CriticalCp == null;
            d = nullA.CompareTo(nullB);
            if (d != 0)
                return d;

            if (!nullA)
            {
                ulong a = (ulong)this.CriticalCp;
                d = a.CompareTo(other.CriticalCp);

                if (d != 0)
                    return d;
            }

            nullA = this.IncrementalReadCheckpoint == null;
            nullB = other.IncrementalReadCheckpoint == null;
            d = nullA.CompareTo(nullB);
            if (d != 0)
                return d;

            if (!nullA)
            {
                ulong a = (ulong)this.IncrementalReadCheckpoint;
                d = a.CompareTo(other.IncrementalReadCheckpoint);

                if (d != 0)
                    return d;
            }

            return 0;
        }

        /// <summary>
        /// Checking the runtime type first keeps the cast in CompareTo from throwing for foreign
        /// types or null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            else return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// A null nullable hashes to 0, the same as a stored value of 0, even though CompareTo
        /// treats the two as different. A flag adds 1 when true and 0 when false.
        /// </summary>
        public override int GetHashCode()
        {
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
            hashCode += IncrementalReadCheckpoint.GetHashCode();
            return hashCode;
        }

        /**
         * For debug use only (no recursion)
         */
        public override String ToString()
        {
            // Debug text uses decimal values and the names of the enum members, unlike the
            // hexadecimal wire form.
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("ObjectState");
            sb.Append("=");
            sb.Append(ObjectState.ToString());
            sb.Append(" ");

            sb.Append("IsCreatingMirror");
            sb.Append("=");
            sb.Append(IsCreatingMirror.ToString());
            sb.Append(" ");

            sb.Append("IsCreatingView");
            sb.Append("=");
            sb.Append(IsCreatingView.ToString());
            sb.Append(" ");

            sb.Append("VolumeMoniorStatus");
            sb.Append("=");
            sb.Append(VolumeMoniorStatus.ToString());
            sb.Append(" ");

            sb.Append("IsMirrorOnCriticalCheckpoint");
            sb.Append("=");
            sb.Append(IsMirrorOnCriticalCheckpoint.ToString());
            sb.Append(" ");

            sb.Append("IsCheckpointAvailable");
            sb.Append("=");
            sb.Append(IsCheckpointAvailable.ToString());
            sb.Append(" ");

            sb.Append("LatestCheckpointIdentifier");
            sb.Append("=");

            // Missing optional values print as NA, so null can be told apart from a stored 0.
            if (LatestCheckpointIdentifier == null)
            {
                sb.Append("NA");
            }
            else
            { 
                sb.Append(LatestCheckpointIdentifier.ToString());
            }
            sb.Append(" ");

            sb.Append("HardenRateKbsPerSec");
            sb.Append("=");
            sb.Append(HardenRateKbsPerSec.ToString());
            sb.Append(" ");

            sb.Append("LatestCheckpointAgeMinutes");
            sb.Append("=");
            sb.Append(LatestCheckpointAgeMinutes.ToString());
            sb.Append(" ");

            sb.Append("CriticalCp");
            sb.Append("=");
            if (CriticalCp == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(CriticalCp.ToString());
            }
            sb.Append(" ");

            sb.Append("IncrementalReadCheckpoint");
            sb.Append("=");
            if (IncrementalReadCheckpoint == null)
            {
                sb.Append("NA");
            }
            else
            {
                sb.Append(IncrementalReadCheckpoint.ToString());
            }
            
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        /**
         * For testing purposes. Randomly initialize all members.
         */
        public override void SetRandom(Random rand)
        {
            // Enum fields receive arbitrary integers from 0 to 99, which are cast without checking
            // that they match a named member.
            this.ObjectState = (ObjectState_SR)rand.Next(0, 100);
            this.IsCreatingMirror = (((byte)rand.Next(0, 1)) != 0);
            this.IsCreatingView = (((byte)rand.Next(0, 1)) != 0);
            this.VolumeMoniorStatus = (ReturnCode_SR)rand.Next(0, 100);
            this.IsMirrorOnCriticalCheckpoint = (((byte)rand.Next(0, 1)) != 0);
            this.IsCheckpointAvailable = (((byte)rand.Next(0, 1)) != 0);
                        
            // An odd draw gives the optional value a random 64-bit number and an even draw leaves
            // it null, so about half of random instances cover each serialization branch.
            bool hasCheckpointIdVal = (rand.Next(0, int.MaxValue) % 2 != 0);
            if (hasCheckpointIdVal)
            {
                LatestCheckpointIdentifier = 0UL;
                this.LatestCheckpointIdentifier = BaseSerializable.NextUInt64(rand);
            }
            else
            {
                LatestCheckpointIdentifier = null;
            }

            this.HardenRateKbsPerSec = BaseSerializable.NextUInt32(rand);
            this.LatestCheckpointAgeMinutes = BaseSerializable.NextUInt32(rand);
            
            // CriticalCp gets its own independent draw, so any mix of present and absent optional
            // values can occur.
            bool hasCriticalCp = (rand.Next(0, int.MaxValue) % 2 != 0);
            if (hasCriticalCp)
            {
                this.CriticalCp = 0UL;
                this.CriticalCp = BaseSerializable.NextUInt64(rand);
            }
            else
            {
                this.CriticalCp = null;
            }

            // IncrementalReadCheckpoint is drawn independently as well, so tests also cover the
            // last optional field both with and without a value.
            bool hasIncrementalReadCheckpoint = (rand.Next(0, int.MaxValue) % 2 != 0);
            if (hasIncrementalReadCheckpoint)
            {
                IncrementalReadCheckpoint = 0UL;
                this.IncrementalReadCheckpoint = BaseSerializable.NextUInt64(rand);
            }
            else
            {
                IncrementalReadCheckpoint = null;
            }     
        }
    }
}
