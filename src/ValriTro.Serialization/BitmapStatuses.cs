/*
 * Five status records (a view status, a sync status, a backup status, a clone status and a set of
 * mirror counters) hold counters, enum values and optional nested records, and convert them to and
 * from a bracketed hexadecimal text form. Every class writes one outer '<' ... '>' frame holding
 * one '<hex>' token per field in declaration order. Its Deserialize reads the same fields back in
 * exactly that order through shared BaseSerializable helpers, so the two methods must change
 * together. Optional nested records are preceded by a 0/1 presence token and then written with
 * their own Serialize. CompareTo orders field by field, Equals and GetHashCode use the same
 * fields, ToString gives a readable form, and SetRandom fills fields from a Random.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    /// <summary>
    /// ViewStatusV1_SR
    /// </summary>
    public class ViewStatusV1_SR : BaseSerializable
    {
        /// <summary>
        /// CheckpointIdentifier
        /// </summary>
        public UInt64 CheckpointIdentifier { get; protected set; }

        /// <summary>
        /// ViewType
        /// </summary>
        public ViewType_SR ViewType { get; protected set; }

        /// <summary>
        /// Dlp
        /// </summary>
        public DiskLocationParams_SR Dlp { get; protected set; }

        /// <summary>
        /// IsPromoting
        /// </summary>
        public Boolean IsPromoting { get; protected set; }

        /// <summary>
        /// TotalNumberOfPromotionLogicalBlocks
        /// </summary>
        public UInt64 TotalNumberOfPromotionLogicalBlocks { get; protected set; }

        /// <summary>
        /// PromotionProgressInLogicalBlocks
        /// </summary>
        public UInt64 PromotionProgressInLogicalBlocks { get; protected set; }

        /// <summary>
        /// PromotionStatus
        /// </summary>
        public PromotionStatus_SR PromotionStatus { get; protected set; }

        /// <summary>
        /// ViewStatusV1_SR
        /// </summary>
        public ViewStatusV1_SR()
        {
            // A fresh record has both nested records absent, so Serialize on it writes presence
            // tokens of 0 and no nested frames.
            this.CheckpointIdentifier = 0;
            this.ViewType = ViewType_SR.VIEW_TYPE__NONE;
            this.Dlp = null;
            this.IsPromoting = false;
            this.TotalNumberOfPromotionLogicalBlocks = 0;
            this.PromotionProgressInLogicalBlocks = 0;
            this.PromotionStatus = null;
        }

        /// <summary>
        /// ViewStatusV1_SR
        /// </summary>
        public ViewStatusV1_SR(UInt64 checkpointIdentifier, ViewType_SR viewType, DiskLocationParams_SR dlp, Boolean isPromoting, UInt64 totalNumberOfPromotionLogicalBlocks, UInt64 promotionProgressInLogicalBlocks, PromotionStatus_SR promotionStatus)
        {
            // The dlp and promotionStatus references are stored as given; either may be null, and
            // every other method then treats that nested record as absent.
            this.CheckpointIdentifier = checkpointIdentifier;
            this.ViewType = viewType;
            this.Dlp = dlp;
            this.IsPromoting = isPromoting;
            this.TotalNumberOfPromotionLogicalBlocks = totalNumberOfPromotionLogicalBlocks;
            this.PromotionProgressInLogicalBlocks = promotionProgressInLogicalBlocks;
            this.PromotionStatus = promotionStatus;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // The outer '<' opens this record's frame; the matching '>' written last is what
            // Deserialize checks after reading the final field.
            s.Write("<");

            // Each scalar becomes its own '<hex>' token in uppercase hexadecimal without padding,
            // so a CheckpointIdentifier of 255 is written "<FF>" and 0 is written "<0>".
            s.Write(String.Format("<{0:X}>", this.CheckpointIdentifier));

            // The enum is cast to int before formatting, so a value of 3 is written "<3>", and a
            // negative value comes out as eight hex digits in two's complement, for example -1 as
            // "<FFFFFFFF>".
            s.Write(String.Format("<{0:X}>", (int)this.ViewType));

            // A presence token of 0 or 1 goes before the optional record so the reader knows
            // whether a nested frame follows; with Dlp null the output here is just "<0>".
            Int32 dlpPresent;
            dlpPresent = this.Dlp == null ? 0 : 1;
            s.Write(String.Format("<{0:X}>", dlpPresent));
            if (dlpPresent != 0)
            {
                // The nested record writes its own complete frame directly after the presence
                // token, so its text sits inside this record's outer brackets.
                this.Dlp.Serialize(s);
            }

            // The boolean is written as the integer 1 or 0 rather than as True or False text,
            // which is the form the bool helper in Deserialize reads back.
            s.Write(String.Format("<{0:X}>", this.IsPromoting ? 1 : 0));

            s.Write(String.Format("<{0:X}>", this.TotalNumberOfPromotionLogicalBlocks));

            s.Write(String.Format("<{0:X}>", this.PromotionProgressInLogicalBlocks));

            // This uses the same presence scheme as Dlp. The position of this token after the two
            // promotion counters is part of the format and must match Deserialize.
            Int32 promotionStatusPresent;
            promotionStatusPresent = this.PromotionStatus == null ? 0 : 1;
            s.Write(String.Format("<{0:X}>", promotionStatusPresent));
            if (promotionStatusPresent != 0)
            {
                this.PromotionStatus.Serialize(s);
            }

            // For example, CheckpointIdentifier 16, a ViewType with integer value 2, no Dlp,
            // IsPromoting false, counters 10 and 5 and no PromotionStatus give
            // "<<10><2><0><0><A><5><0>>".
            s.Write(">");
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            // Only the first element of the two-character buffer is used, since each Read asks for
            // one character. If the stream is already at its end, Read returns 0 and leaves the
            // initial '\0' in place, which fails the '<' test below unless '\0' was passed as
            // containerEndChar.
            Char[] charBuffer = new Char[2];
            s.Read(charBuffer, 0, 1);

            // Meeting containerEndChar instead of '<' is how a caller reading a run of records
            // learns there are no more. False is returned after consuming just that one character,
            // with no property changed.
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }

            // Any other character means the reader is not positioned at a record, and a
            // FormatException is thrown after that character has been consumed.
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 checkpointIdentifier;
            // Fields are read in the order Serialize writes them, with '*' passed to each helper
            // as its end character. Each property is assigned only after its helper returns, so if
            // a helper throws part-way, the fields read so far hold new values and the rest keep
            // their old ones.
            BaseSerializable.DeserializeUlong(s, '*', out checkpointIdentifier);

            this.CheckpointIdentifier = checkpointIdentifier;

            ViewType_SR viewType;
            // The generic enum helper reads the token that Serialize wrote from the int cast of
            // ViewType.
            BaseSerializable.DeserializeEnum<ViewType_SR>(s, '*', out viewType);

            this.ViewType = viewType;

            Int32 dlpPresent;
            // The presence token decides whether a nested DiskLocationParams_SR frame follows
            // next. Any nonzero value counts as present, which covers the 1 that Serialize writes.
            BaseSerializable.DeserializeInt(s, '*', out dlpPresent);
            if (dlpPresent != 0)
            {
                this.Dlp = new DiskLocationParams_SR();
                DiskLocationParams_SR valueToSet = new DiskLocationParams_SR();
                // The nested record reads its own frame from the same reader, which leaves the
                // stream at the next token of this record.
                valueToSet.Deserialize(s, '*');
                this.Dlp = valueToSet;
            }

            Boolean isPromoting;
            // IsPromoting is read back from the 1 or 0 token written by Serialize.
            BaseSerializable.DeserializeBool(s, '*', out isPromoting);

            this.IsPromoting = isPromoting;

            UInt64 totalNumberOfPromotionLogicalBlocks;
            BaseSerializable.DeserializeUlong(s, '*', out totalNumberOfPromotionLogicalBlocks);

            this.TotalNumberOfPromotionLogicalBlocks = totalNumberOfPromotionLogicalBlocks;

            UInt64 promotionProgressInLogicalBlocks;
            BaseSerializable.DeserializeUlong(s, '*', out promotionProgressInLogicalBlocks);

            this.PromotionProgressInLogicalBlocks = promotionProgressInLogicalBlocks;

            Int32 promotionStatusPresent;
            // The trailing optional PromotionStatus record is handled the same way as Dlp: a
            // nonzero token means a nested frame follows.
            BaseSerializable.DeserializeInt(s, '*', out promotionStatusPresent);
            if (promotionStatusPresent != 0)
            {
                this.PromotionStatus = new PromotionStatus_SR();
                PromotionStatus_SR valueToSet = new PromotionStatus_SR();
                valueToSet.Deserialize(s, '*');
                this.PromotionStatus = valueToSet;
            }

            // After the last field, the next character must be this frame's closing '>'. An extra
            // token, such as one from a record with more fields, raises a FormatException here. If
            // the stream ends at this point, Read leaves the earlier '<' in the buffer and the
            // same exception follows.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            // The top-level read uses '*' as the end marker, so a stream whose first character is
            // '*' is reported with a FormatException instead of returning false.
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        public override int CompareTo(Object o)
        {
            // Records are ordered by CheckpointIdentifier first and then by each later field in
            // declaration order, and the first difference decides. The cast throws
            // InvalidCastException if o is another type, and a null o fails at the first field
            // access with NullReferenceException.
            int result;
            ViewStatusV1_SR other = (ViewStatusV1_SR)o;

            result = this.CheckpointIdentifier.CompareTo(other.CheckpointIdentifier);
            if (result != 0) return result;

            result = this.ViewType.CompareTo(other.ViewType);
            if (result != 0) return result;

            // Presence is compared before contents. Boolean.CompareTo puts false before true, so a
            // record whose Dlp is null compares as greater than one whose Dlp is set:
            // true.CompareTo(false) returns 1.
            Boolean thisDlpIsNull = this.Dlp == null;
            Boolean otherDlpIsNull = other.Dlp == null;
            int thisDlpIsNullCompareToResult = thisDlpIsNull.CompareTo(otherDlpIsNull);
            if (thisDlpIsNullCompareToResult != 0) return thisDlpIsNullCompareToResult;
            // The null flags are equal at this point, so if this Dlp is set the other is set too.
            // When both are null, the comparison moves on to the later fields.
            if (!thisDlpIsNull)
            {
                result = this.Dlp.CompareTo(other.Dlp);
                if (result != 0) return result;
            }

            result = this.IsPromoting.CompareTo(other.IsPromoting);
            if (result != 0) return result;

            result = this.TotalNumberOfPromotionLogicalBlocks.CompareTo(other.TotalNumberOfPromotionLogicalBlocks);
            if (result != 0) return result;

            result = this.PromotionProgressInLogicalBlocks.CompareTo(other.PromotionProgressInLogicalBlocks);
            if (result != 0) return result;

            Boolean thisPromotionStatusIsNull = this.PromotionStatus == null;
            Boolean otherPromotionStatusIsNull = other.PromotionStatus == null;
            int thisPromotionStatusIsNullCompareToResult = thisPromotionStatusIsNull.CompareTo(otherPromotionStatusIsNull);
            if (thisPromotionStatusIsNullCompareToResult != 0) return thisPromotionStatusIsNullCompareToResult;
            // Both PromotionStatus values are null here, so the records match on every field;
            // returning at this point avoids calling CompareTo on a null reference.
            if (thisPromotionStatusIsNull) return 0;
            result = this.PromotionStatus.CompareTo(other.PromotionStatus);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Comparing with GetType rather than testing castability means a derived-class
            // instance never equals a base instance, and the check keeps CompareTo's cast from
            // throwing.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode;

            // The hash is the plain sum of the field hashes, wrapping on overflow in the default
            // unchecked context. The sum is order-blind, so swapping values between two fields of
            // the same type gives the same hash: Total 5 with Progress 3 hashes like Total 3 with
            // Progress 5.
            hashCode = 0;

            hashCode += this.CheckpointIdentifier.GetHashCode();

            hashCode += this.ViewType.GetHashCode();

            // A missing nested record adds 0, so it contributes the same as a nested record whose
            // own hash is 0.
            hashCode += this.Dlp == null ? 0 : this.Dlp.GetHashCode();

            hashCode += this.IsPromoting.GetHashCode();

            hashCode += this.TotalNumberOfPromotionLogicalBlocks.GetHashCode();

            hashCode += this.PromotionProgressInLogicalBlocks.GetHashCode();

            hashCode += this.PromotionStatus == null ? 0 : this.PromotionStatus.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Each field is listed as Name=value followed by a space, with "NA" for a missing
            // nested record, so the text ends in " >". Numbers appear in decimal here, unlike the
            // hexadecimal of Serialize, so this text cannot be read back by Deserialize.
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<");

            result.Append("CheckpointIdentifier=");
            result.Append(this.CheckpointIdentifier.ToString());
            result.Append(" ");

            result.Append("ViewType=");
            result.Append(this.ViewType.ToString());
            result.Append(" ");

            result.Append("Dlp=");
            if (this.Dlp == null)
            {
                result.Append("NA");
            }
            else
            {
                result.Append(this.Dlp.ToString());
            }
            result.Append(" ");

            result.Append("IsPromoting=");
            result.Append(this.IsPromoting.ToString());
            result.Append(" ");

            result.Append("TotalNumberOfPromotionLogicalBlocks=");
            result.Append(this.TotalNumberOfPromotionLogicalBlocks.ToString());
            result.Append(" ");

            result.Append("PromotionProgressInLogicalBlocks=");
            result.Append(this.PromotionProgressInLogicalBlocks.ToString());
            result.Append(" ");

            result.Append("PromotionStatus=");
            if (this.PromotionStatus == null)
            {
                result.Append("NA");
            }
            else
            {
                result.Append(this.PromotionStatus.ToString());
            }
            result.Append(" ");

            result.Append(">");
            return result.ToString();
        }

        /// <summary>
        /// SetRandom
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // Values are drawn in declaration order from one Random, so a given seed reproduces
            // the same records. Reordering these calls or adding one changes every later value.
            this.CheckpointIdentifier = BaseSerializable.NextUInt64(rand);

            // Next(0, 100) yields 0 through 99, and the cast accepts any of them whether or not it
            // names a defined ViewType_SR member, so ToString may show a bare number.
            this.ViewType = (ViewType_SR)rand.Next(0, 100);

            // An even draw from Next(0, Int32.MaxValue) leaves Dlp null and an odd draw fills a
            // new random one. The nested SetRandom draws further values from the same Random,
            // which shifts everything drawn after it.
            bool setDlpToNull = rand.Next(0, Int32.MaxValue) % 2 == 0 ? true : false;
            if (!setDlpToNull)
            {
                this.Dlp = new DiskLocationParams_SR();
                this.Dlp.SetRandom(rand);
            }
            else
            {
                this.Dlp = null;
            }

            this.IsPromoting = ((Byte)rand.Next(0, 1)) == 0 ? false : true;

            this.TotalNumberOfPromotionLogicalBlocks = BaseSerializable.NextUInt64(rand);

            this.PromotionProgressInLogicalBlocks = BaseSerializable.NextUInt64(rand);

            // This is the same coin flip as for Dlp, so across many calls every combination of
            // present and absent nested records turns up.
            bool setPromotionStatusToNull = rand.Next(0, Int32.MaxValue) % 2 == 0 ? true : false;
            if (!setPromotionStatusToNull)
            {
                this.PromotionStatus = new PromotionStatus_SR();
                this.PromotionStatus.SetRandom(rand);
            }
            else
            {
                this.PromotionStatus = null;
            }
        }
    }

    /// <summary>
    /// SyncStatusV2_SR
    /// </summary>
    public class SyncStatusV2_SR : BaseSerializable
    {
        /// <summary>
        /// SyncState
        /// </summary>
        public SyncState_SR SyncState { get; protected set; }

        /// <summary>
        /// TotalNumberOfLogicalBlocksInCurrentSync
        /// </summary>
        public UInt64 TotalNumberOfLogicalBlocksInCurrentSync { get; protected set; }

        /// <summary>
        /// LogicalBlocksAlreadySynced
        /// </summary>
        public UInt64 LogicalBlocksAlreadySynced { get; protected set; }

        /// <summary>
        /// PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete
        /// </summary>
        public UInt64 PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete { get; protected set; }

        /// <summary>
        /// PrimalLogicalBlocksAlreadySynced_obsolete
        /// </summary>
        public UInt64 PrimalLogicalBlocksAlreadySynced_obsolete { get; protected set; }

        /// <summary>
        /// LastSyncCause
        /// </summary>
        public SyncCause_SR LastSyncCause { get; protected set; }

        /// <summary>
        /// BinaryDateTime
        /// </summary>
        public Int64 BinaryDateTime { get; protected set; }

        /// <summary>
        /// HardenFreezeReasonFlags
        /// </summary>
        public UInt32 HardenFreezeReasonFlags { get; protected set; }

        /// <summary>
        /// SyncStatusV2_SR
        /// </summary>
        public SyncStatusV2_SR()
        {
            // A fresh record holds the NONE members of both enums and zero in every counter.
            this.SyncState = SyncState_SR.SYNC_STATE__NONE;
            this.TotalNumberOfLogicalBlocksInCurrentSync = 0;
            this.LogicalBlocksAlreadySynced = 0;
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = 0;
            this.PrimalLogicalBlocksAlreadySynced_obsolete = 0;
            this.LastSyncCause = SyncCause_SR.SYNC_CAUSE__NONE;
            this.BinaryDateTime = 0;
            this.HardenFreezeReasonFlags = 0;
        }

        /// <summary>
        /// SyncStatusV2_SR
        /// </summary>
        public SyncStatusV2_SR(SyncState_SR syncState, UInt64 totalNumberOfLogicalBlocksInCurrentSync, UInt64 logicalBlocksAlreadySynced, UInt64 primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete, UInt64 primalLogicalBlocksAlreadySynced_obsolete, SyncCause_SR lastSyncCause, Int64 binaryDateTime, UInt32 hardenFreezeReasonFlags)
        {
            // Every field is a value type, so this record has no optional parts and no presence
            // tokens in its text form.
            this.SyncState = syncState;
            this.TotalNumberOfLogicalBlocksInCurrentSync = totalNumberOfLogicalBlocksInCurrentSync;
            this.LogicalBlocksAlreadySynced = logicalBlocksAlreadySynced;
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete;
            this.PrimalLogicalBlocksAlreadySynced_obsolete = primalLogicalBlocksAlreadySynced_obsolete;
            this.LastSyncCause = lastSyncCause;
            this.BinaryDateTime = binaryDateTime;
            this.HardenFreezeReasonFlags = hardenFreezeReasonFlags;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Without optional parts, the frame always holds exactly eight '<hex>' tokens between
            // the outer brackets, one per property.
            s.Write("<");

            s.Write(String.Format("<{0:X}>", (int)this.SyncState));

            s.Write(String.Format("<{0:X}>", this.TotalNumberOfLogicalBlocksInCurrentSync));

            s.Write(String.Format("<{0:X}>", this.LogicalBlocksAlreadySynced));

            // The two _obsolete counters are still written in their positions. Dropping them would
            // shift every later token and break reading of text written with them.
            s.Write(String.Format("<{0:X}>", this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete));

            s.Write(String.Format("<{0:X}>", this.PrimalLogicalBlocksAlreadySynced_obsolete));

            s.Write(String.Format("<{0:X}>", (int)this.LastSyncCause));

            // BinaryDateTime is signed 64-bit, so a negative value is written as sixteen hex
            // digits in two's complement, for example -1 as "<FFFFFFFFFFFFFFFF>".
            s.Write(String.Format("<{0:X}>", this.BinaryDateTime));

            // The flags are formatted as an unsigned 32-bit value, so any bit pattern up to
            // FFFFFFFF appears unchanged.
            s.Write(String.Format("<{0:X}>", this.HardenFreezeReasonFlags));

            s.Write(">");
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            Char[] charBuffer = new Char[2];
            s.Read(charBuffer, 0, 1);

            // As in the other records, the container end character in place of '<' means there is
            // no record here, and false is returned with no property touched.
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }

            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            SyncState_SR syncState;
            BaseSerializable.DeserializeEnum<SyncState_SR>(s, '*', out syncState);

            this.SyncState = syncState;

            UInt64 totalNumberOfLogicalBlocksInCurrentSync;
            BaseSerializable.DeserializeUlong(s, '*', out totalNumberOfLogicalBlocksInCurrentSync);

            this.TotalNumberOfLogicalBlocksInCurrentSync = totalNumberOfLogicalBlocksInCurrentSync;

            UInt64 logicalBlocksAlreadySynced;
            BaseSerializable.DeserializeUlong(s, '*', out logicalBlocksAlreadySynced);

            this.LogicalBlocksAlreadySynced = logicalBlocksAlreadySynced;

            UInt64 primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete;
            // The obsolete counters are read like any other counter to keep the token order
            // aligned with Serialize.
            BaseSerializable.DeserializeUlong(s, '*', out primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete);

            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete;

            UInt64 primalLogicalBlocksAlreadySynced_obsolete;
            BaseSerializable.DeserializeUlong(s, '*', out primalLogicalBlocksAlreadySynced_obsolete);

            this.PrimalLogicalBlocksAlreadySynced_obsolete = primalLogicalBlocksAlreadySynced_obsolete;

            SyncCause_SR lastSyncCause;
            BaseSerializable.DeserializeEnum<SyncCause_SR>(s, '*', out lastSyncCause);

            this.LastSyncCause = lastSyncCause;

            Int64 binaryDateTime;
            // Each helper is chosen to match its property's type: the long helper for
            // BinaryDateTime and, below, the uint helper for HardenFreezeReasonFlags.
            BaseSerializable.DeserializeLong(s, '*', out binaryDateTime);

            this.BinaryDateTime = binaryDateTime;

            UInt32 hardenFreezeReasonFlags;
            BaseSerializable.DeserializeUint(s, '*', out hardenFreezeReasonFlags);

            this.HardenFreezeReasonFlags = hardenFreezeReasonFlags;

            // The closing '>' must follow the eighth token directly; a missing or extra token
            // surfaces here as a FormatException.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            // False from the inner read, meaning the stream began with '*', becomes an exception
            // at this top level.
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        public override int CompareTo(Object o)
        {
            // Ordering runs SyncState, then the two sync counters, the obsolete counters,
            // LastSyncCause, BinaryDateTime and finally the flags, and the first difference
            // decides. Two records that agree on all earlier fields are ordered by BinaryDateTime,
            // so 100 comes before 200.
            int result;
            SyncStatusV2_SR other = (SyncStatusV2_SR)o;

            result = this.SyncState.CompareTo(other.SyncState);
            if (result != 0) return result;

            result = this.TotalNumberOfLogicalBlocksInCurrentSync.CompareTo(other.TotalNumberOfLogicalBlocksInCurrentSync);
            if (result != 0) return result;

            result = this.LogicalBlocksAlreadySynced.CompareTo(other.LogicalBlocksAlreadySynced);
            if (result != 0) return result;

            result = this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete.CompareTo(other.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete);
            if (result != 0) return result;

            result = this.PrimalLogicalBlocksAlreadySynced_obsolete.CompareTo(other.PrimalLogicalBlocksAlreadySynced_obsolete);
            if (result != 0) return result;

            result = this.LastSyncCause.CompareTo(other.LastSyncCause);
            if (result != 0) return result;

            result = this.BinaryDateTime.CompareTo(other.BinaryDateTime);
            if (result != 0) return result;

            // The flags compare as unsigned numbers, so 0x80000000 sorts after 0x7FFFFFFF.
            result = this.HardenFreezeReasonFlags.CompareTo(other.HardenFreezeReasonFlags);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(Object obj)
        {
            // The same exact-type test as in the other records runs before delegating to
            // CompareTo.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode;

            // The field hashes are summed as elsewhere. A record with 5 blocks synced of 10 and
            // one with 10 synced of 5 get the same hash but are not equal.
            hashCode = 0;

            hashCode += this.SyncState.GetHashCode();

            hashCode += this.TotalNumberOfLogicalBlocksInCurrentSync.GetHashCode();

            hashCode += this.LogicalBlocksAlreadySynced.GetHashCode();

            hashCode += this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete.GetHashCode();

            hashCode += this.PrimalLogicalBlocksAlreadySynced_obsolete.GetHashCode();

            hashCode += this.LastSyncCause.GetHashCode();

            hashCode += this.BinaryDateTime.GetHashCode();

            hashCode += this.HardenFreezeReasonFlags.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Enums print by name where defined and numbers print in decimal, so BinaryDateTime
            // shows as a raw signed integer, not as a date.
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<");

            result.Append("SyncState=");
            result.Append(this.SyncState.ToString());
            result.Append(" ");

            result.Append("TotalNumberOfLogicalBlocksInCurrentSync=");
            result.Append(this.TotalNumberOfLogicalBlocksInCurrentSync.ToString());
            result.Append(" ");

            result.Append("LogicalBlocksAlreadySynced=");
            result.Append(this.LogicalBlocksAlreadySynced.ToString());
            result.Append(" ");

            result.Append("PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete=");
            result.Append(this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete.ToString());
            result.Append(" ");

            result.Append("PrimalLogicalBlocksAlreadySynced_obsolete=");
            result.Append(this.PrimalLogicalBlocksAlreadySynced_obsolete.ToString());
            result.Append(" ");

            result.Append("LastSyncCause=");
            result.Append(this.LastSyncCause.ToString());
            result.Append(" ");

            result.Append("BinaryDateTime=");
            result.Append(this.BinaryDateTime.ToString());
            result.Append(" ");

            result.Append("HardenFreezeReasonFlags=");
            result.Append(this.HardenFreezeReasonFlags.ToString());
            result.Append(" ");

            result.Append(">");
            return result.ToString();
        }

        /// <summary>
        /// SetRandom
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // Both enum fields take draws from 0 to 99, with no check that the value is a defined
            // member.
            this.SyncState = (SyncState_SR)rand.Next(0, 100);

            this.TotalNumberOfLogicalBlocksInCurrentSync = BaseSerializable.NextUInt64(rand);

            this.LogicalBlocksAlreadySynced = BaseSerializable.NextUInt64(rand);

            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = BaseSerializable.NextUInt64(rand);

            this.PrimalLogicalBlocksAlreadySynced_obsolete = BaseSerializable.NextUInt64(rand);

            this.LastSyncCause = (SyncCause_SR)rand.Next(0, 100);

            // NextInt64 and NextUInt32 are used so that each random value matches its property's
            // own type.
            this.BinaryDateTime = BaseSerializable.NextInt64(rand);

            this.HardenFreezeReasonFlags = BaseSerializable.NextUInt32(rand);
        }
    }

    /// <summary>
    /// BackupStatus_SR
    /// </summary>
    public class BackupStatus_SR : BaseSerializable
    {
        /// <summary>
        /// State
        /// </summary>
        public BackupState_SR State { get; protected set; }

        /// <summary>
        /// BackupStatus_SR
        /// </summary>
        public BackupStatus_SR()
        {
            // The only field defaults to the NONE member, so this is the smallest record in the
            // group: one token inside the frame.
            this.State = BackupState_SR.BACKUP_STATE__NONE;
        }

        /// <summary>
        /// BackupStatus_SR
        /// </summary>
        public BackupStatus_SR(BackupState_SR state)
        {
            this.State = state;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // The whole serialized form is the outer brackets around one token, for example
            // "<<2>>" when State has the integer value 2.
            s.Write("<");

            s.Write(String.Format("<{0:X}>", (int)this.State));

            s.Write(">");
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            Char[] charBuffer = new Char[2];
            s.Read(charBuffer, 0, 1);

            // The end-marker test comes first, so a caller can read a run of these records until
            // it meets the container's end character.
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }

            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            BackupState_SR state;
            BaseSerializable.DeserializeEnum<BackupState_SR>(s, '*', out state);

            this.State = state;

            // Exactly one token may sit inside the frame. A second token puts '<' where '>' is
            // expected, and a FormatException follows.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            // The top-level read treats a leading '*' as an error rather than as an empty result.
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        public override int CompareTo(Object o)
        {
            int result;
            BackupStatus_SR other = (BackupStatus_SR)o;

            // Enum.CompareTo compares underlying numeric values, so ordering follows the integer
            // value of State, not its name.
            result = this.State.CompareTo(other.State);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// Equals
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
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode;

            hashCode = 0;

            // With a single field, the hash is simply State's hash.
            hashCode += this.State.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<");

            // The output looks like "<State=NAME >", showing the enum name or, for an undefined
            // value, its number.
            result.Append("State=");
            result.Append(this.State.ToString());
            result.Append(" ");

            result.Append(">");
            return result.ToString();
        }

        /// <summary>
        /// SetRandom
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // Any value from 0 through 99 can be chosen, including ones that are not defined
            // BackupState_SR members.
            this.State = (BackupState_SR)rand.Next(0, 100);
        }
    }

    /// <summary>
    /// CloneStatus_SR
    /// </summary>
    public class CloneStatus_SR : BaseSerializable
    {
        /// <summary>
        /// State
        /// </summary>
        public CloneState_SR State { get; protected set; }

        /// <summary>
        /// TotalLBsToClone
        /// </summary>
        public UInt64 TotalLBsToClone { get; protected set; }

        /// <summary>
        /// TotalLBsAlreadyCloned
        /// </summary>
        public UInt64 TotalLBsAlreadyCloned { get; protected set; }

        /// <summary>
        /// VolumeMonitorStatus
        /// </summary>
        public ReturnCode_SR VolumeMonitorStatus { get; protected set; }

        /// <summary>
        /// Dlp
        /// </summary>
        public DiskLocationParams_SR Dlp { get; protected set; }

        /// <summary>
        /// CloneStatus_SR
        /// </summary>
        public CloneStatus_SR()
        {
            // One default differs from the pattern of the other records: VolumeMonitorStatus
            // starts as RC__SUCCESS rather than a NONE member. Dlp starts absent.
            this.State = CloneState_SR.CLONE_STATE__NONE;
            this.TotalLBsToClone = 0;
            this.TotalLBsAlreadyCloned = 0;
            this.VolumeMonitorStatus = ReturnCode_SR.RC__SUCCESS;
            this.Dlp = null;
        }

        /// <summary>
        /// CloneStatus_SR
        /// </summary>
        public CloneStatus_SR(CloneState_SR state, UInt64 totalLBsToClone, UInt64 totalLBsAlreadyCloned, ReturnCode_SR volumeMonitorStatus, DiskLocationParams_SR dlp)
        {
            // dlp may be null, which Serialize, CompareTo, GetHashCode and ToString all treat as
            // no nested location record.
            this.State = state;
            this.TotalLBsToClone = totalLBsToClone;
            this.TotalLBsAlreadyCloned = totalLBsAlreadyCloned;
            this.VolumeMonitorStatus = volumeMonitorStatus;
            this.Dlp = dlp;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Token order is State, the two LB counters, VolumeMonitorStatus, then the Dlp
            // presence token and, when present, the nested frame just before the closing '>'.
            s.Write("<");

            s.Write(String.Format("<{0:X}>", (int)this.State));

            s.Write(String.Format("<{0:X}>", this.TotalLBsToClone));

            s.Write(String.Format("<{0:X}>", this.TotalLBsAlreadyCloned));

            // ReturnCode_SR goes through the same int cast as the other enums, so its token is the
            // hex of its integer value.
            s.Write(String.Format("<{0:X}>", (int)this.VolumeMonitorStatus));

            // Dlp is the last field, so a record without it ends in "<0>>".
            Int32 dlpPresent;
            dlpPresent = this.Dlp == null ? 0 : 1;
            s.Write(String.Format("<{0:X}>", dlpPresent));
            if (dlpPresent != 0)
            {
                this.Dlp.Serialize(s);
            }

            s.Write(">");
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            Char[] charBuffer = new Char[2];
            s.Read(charBuffer, 0, 1);

            // Returning false here lets a container stop reading when it meets its end marker
            // instead of another record.
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }

            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            CloneState_SR state;
            BaseSerializable.DeserializeEnum<CloneState_SR>(s, '*', out state);

            this.State = state;

            UInt64 totalLBsToClone;
            BaseSerializable.DeserializeUlong(s, '*', out totalLBsToClone);

            this.TotalLBsToClone = totalLBsToClone;

            UInt64 totalLBsAlreadyCloned;
            BaseSerializable.DeserializeUlong(s, '*', out totalLBsAlreadyCloned);

            this.TotalLBsAlreadyCloned = totalLBsAlreadyCloned;

            ReturnCode_SR volumeMonitorStatus;
            // VolumeMonitorStatus is read with the enum helper for ReturnCode_SR, matching the int
            // cast in Serialize.
            BaseSerializable.DeserializeEnum<ReturnCode_SR>(s, '*', out volumeMonitorStatus);

            this.VolumeMonitorStatus = volumeMonitorStatus;

            Int32 dlpPresent;
            // A nonzero presence token means the nested DiskLocationParams_SR frame comes next and
            // is read from the same reader before the closing bracket.
            BaseSerializable.DeserializeInt(s, '*', out dlpPresent);
            if (dlpPresent != 0)
            {
                this.Dlp = new DiskLocationParams_SR();
                DiskLocationParams_SR valueToSet = new DiskLocationParams_SR();
                valueToSet.Deserialize(s, '*');
                this.Dlp = valueToSet;
            }

            // Only the closing '>' may follow the Dlp part; anything else raises a
            // FormatException.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        public override int CompareTo(Object o)
        {
            // Order is State, TotalLBsToClone, TotalLBsAlreadyCloned, VolumeMonitorStatus, then
            // Dlp presence and contents. A record with Dlp null sorts after an otherwise identical
            // record that has one.
            int result;
            CloneStatus_SR other = (CloneStatus_SR)o;

            result = this.State.CompareTo(other.State);
            if (result != 0) return result;

            result = this.TotalLBsToClone.CompareTo(other.TotalLBsToClone);
            if (result != 0) return result;

            result = this.TotalLBsAlreadyCloned.CompareTo(other.TotalLBsAlreadyCloned);
            if (result != 0) return result;

            result = this.VolumeMonitorStatus.CompareTo(other.VolumeMonitorStatus);
            if (result != 0) return result;

            Boolean thisDlpIsNull = this.Dlp == null;
            Boolean otherDlpIsNull = other.Dlp == null;
            int thisDlpIsNullCompareToResult = thisDlpIsNull.CompareTo(otherDlpIsNull);
            if (thisDlpIsNullCompareToResult != 0) return thisDlpIsNullCompareToResult;
            // When both Dlp values are null the records are equal, and since Dlp is the last field
            // this ends the comparison with 0 without touching a null reference.
            if (thisDlpIsNull) return 0;
            result = this.Dlp.CompareTo(other.Dlp);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Only an object of exactly this type can be equal; anything else, including null,
            // returns false before CompareTo's cast.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode;

            hashCode = 0;

            hashCode += this.State.GetHashCode();

            hashCode += this.TotalLBsToClone.GetHashCode();

            hashCode += this.TotalLBsAlreadyCloned.GetHashCode();

            hashCode += this.VolumeMonitorStatus.GetHashCode();

            // A missing Dlp adds nothing to the sum.
            hashCode += this.Dlp == null ? 0 : this.Dlp.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<");

            result.Append("State=");
            result.Append(this.State.ToString());
            result.Append(" ");

            result.Append("TotalLBsToClone=");
            result.Append(this.TotalLBsToClone.ToString());
            result.Append(" ");

            result.Append("TotalLBsAlreadyCloned=");
            result.Append(this.TotalLBsAlreadyCloned.ToString());
            result.Append(" ");

            result.Append("VolumeMonitorStatus=");
            result.Append(this.VolumeMonitorStatus.ToString());
            result.Append(" ");

            result.Append("Dlp=");
            // "NA" marks a missing location record; otherwise the nested record's own ToString
            // text is embedded inside this one.
            if (this.Dlp == null)
            {
                result.Append("NA");
            }
            else
            {
                result.Append(this.Dlp.ToString());
            }
            result.Append(" ");

            result.Append(">");
            return result.ToString();
        }

        /// <summary>
        /// SetRandom
        /// </summary>
        public override void SetRandom(Random rand)
        {
            this.State = (CloneState_SR)rand.Next(0, 100);

            this.TotalLBsToClone = BaseSerializable.NextUInt64(rand);

            this.TotalLBsAlreadyCloned = BaseSerializable.NextUInt64(rand);

            // Return codes drawn from 0 to 99 may include values not defined in ReturnCode_SR.
            this.VolumeMonitorStatus = (ReturnCode_SR)rand.Next(0, 100);

            // An even draw leaves Dlp null and an odd draw builds a random one, which consumes
            // further values from the same Random.
            bool setDlpToNull = rand.Next(0, Int32.MaxValue) % 2 == 0 ? true : false;
            if (!setDlpToNull)
            {
                this.Dlp = new DiskLocationParams_SR();
                this.Dlp.SetRandom(rand);
            }
            else
            {
                this.Dlp = null;
            }
        }
    }

    /// <summary>
    /// MirrorPerfCounters_SR
    /// </summary>
    public class MirrorPerfCounters_SR : BaseSerializable
    {
        /// <summary>
        /// HardenLbsCounter
        /// </summary>
        public UInt64 HardenLbsCounter { get; protected set; }

        /// <summary>
        /// IncommingBytesCount
        /// </summary>
        public UInt64 IncommingBytesCount { get; protected set; }

        /// <summary>
        /// AppliedLbsCount
        /// </summary>
        public UInt64 AppliedLbsCount { get; protected set; }

        /// <summary>
        /// MirrorPerfCounters_SR
        /// </summary>
        public MirrorPerfCounters_SR()
        {
            // All three counters start at zero, so a fresh record serializes as "<<0><0><0>>".
            this.HardenLbsCounter = 0;
            this.IncommingBytesCount = 0;
            this.AppliedLbsCount = 0;
        }

        /// <summary>
        /// MirrorPerfCounters_SR
        /// </summary>
        public MirrorPerfCounters_SR(UInt64 hardenLbsCounter, UInt64 incommingBytesCount, UInt64 appliedLbsCount)
        {
            this.HardenLbsCounter = hardenLbsCounter;
            this.IncommingBytesCount = incommingBytesCount;
            this.AppliedLbsCount = appliedLbsCount;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            // Three unsigned 64-bit counters make up the whole frame. For instance, counters 1,
            // 4096 and 16 give "<<1><1000><10>>".
            s.Write("<");

            s.Write(String.Format("<{0:X}>", this.HardenLbsCounter));

            s.Write(String.Format("<{0:X}>", this.IncommingBytesCount));

            s.Write(String.Format("<{0:X}>", this.AppliedLbsCount));

            s.Write(">");
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            Char[] charBuffer = new Char[2];
            s.Read(charBuffer, 0, 1);

            // A container's end character in place of '<' means there are no more counter records,
            // so false is returned.
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }

            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // Each counter is read with the unsigned 64-bit helper, in the order Serialize wrote
            // them.
            UInt64 hardenLbsCounter;
            BaseSerializable.DeserializeUlong(s, '*', out hardenLbsCounter);

            this.HardenLbsCounter = hardenLbsCounter;

            UInt64 incommingBytesCount;
            BaseSerializable.DeserializeUlong(s, '*', out incommingBytesCount);

            this.IncommingBytesCount = incommingBytesCount;

            UInt64 appliedLbsCount;
            BaseSerializable.DeserializeUlong(s, '*', out appliedLbsCount);

            this.AppliedLbsCount = appliedLbsCount;

            // The closing '>' must come right after the third counter; an extra or missing token
            // raises a FormatException.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            // At the top level, a stream that starts with '*' is an error rather than an empty
            // result.
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// CompareTo
        /// </summary>
        public override int CompareTo(Object o)
        {
            int result;
            MirrorPerfCounters_SR other = (MirrorPerfCounters_SR)o;

            // Counters compare in the order HardenLbsCounter, IncommingBytesCount,
            // AppliedLbsCount, so a higher first counter wins regardless of the rest: (2, 0, 0)
            // sorts after (1, 999, 999).
            result = this.HardenLbsCounter.CompareTo(other.HardenLbsCounter);
            if (result != 0) return result;

            result = this.IncommingBytesCount.CompareTo(other.IncommingBytesCount);
            if (result != 0) return result;

            result = this.AppliedLbsCount.CompareTo(other.AppliedLbsCount);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// Equals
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
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode;

            // The field hashes are summed, so (1, 2, 3) and (3, 2, 1) share a hash even though
            // they are not equal.
            hashCode = 0;

            hashCode += this.HardenLbsCounter.GetHashCode();

            hashCode += this.IncommingBytesCount.GetHashCode();

            hashCode += this.AppliedLbsCount.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<");

            // Counters print in decimal with a trailing space each, unlike the hex tokens of
            // Serialize.
            result.Append("HardenLbsCounter=");
            result.Append(this.HardenLbsCounter.ToString());
            result.Append(" ");

            result.Append("IncommingBytesCount=");
            result.Append(this.IncommingBytesCount.ToString());
            result.Append(" ");

            result.Append("AppliedLbsCount=");
            result.Append(this.AppliedLbsCount.ToString());
            result.Append(" ");

            result.Append(">");
            return result.ToString();
        }

        /// <summary>
        /// SetRandom
        /// </summary>
        public override void SetRandom(Random rand)
        {
            // Each counter gets its own NextUInt64 draw in declaration order, so a seeded Random
            // reproduces the same three values.
            this.HardenLbsCounter = BaseSerializable.NextUInt64(rand);

            this.IncommingBytesCount = BaseSerializable.NextUInt64(rand);

            this.AppliedLbsCount = BaseSerializable.NextUInt64(rand);
        }
    }

}
