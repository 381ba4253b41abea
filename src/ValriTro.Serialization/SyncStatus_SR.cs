/*
 * Holds eight status values (a state, four block counters, a cause, a signed 64-bit number and a
 * flag) and converts them to and from a flat run of "<hex>" tokens inside one '<' ... '>' pair.
 * Serialize and the bool Deserialize must handle the fields in the same fixed order, because the
 * text carries no field names. CompareTo compares field by field in that same order, Equals defers
 * to it, and GetHashCode adds up the field hashes. SetRandom fills every field for testing-style
 * round trips.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class SyncStatus_SR : BaseSerializable
    {
        /// <summary>
        /// Declaration order here matches wire order, comparison order and ToString order, so
        /// adding or moving a field means changing all of those methods together.
        /// </summary>
        public SyncState_SR SyncState { get; protected set; }
        public UInt64 TotalNumberOfLogicalBlocksInCurrentSync { get; protected set; }
        public UInt64 LogicalBlocksAlreadySynced { get; protected set; }
        public UInt64 PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete { get; protected set; }
        public UInt64 PrimalLogicalBlocksAlreadySynced_obsolete { get; protected set; }
        public SyncCause_SR LastSyncCause { get; protected set; }
        public Int64 BinaryDateTime { get; protected set; }
        public Boolean IsSyncAllowed { get; protected set; }

        /// <summary>
        /// Every field starts at zero, the NONE enum members or false, so a fresh instance
        /// serializes as eight tokens whose enum entries carry those members' int values.
        /// </summary>
        public SyncStatus_SR()
        {
            this.SyncState = SyncState_SR.SYNC_STATE__NONE;
            this.TotalNumberOfLogicalBlocksInCurrentSync = 0;
            this.LogicalBlocksAlreadySynced = 0;
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = 0;
            this.PrimalLogicalBlocksAlreadySynced_obsolete = 0;
            this.LastSyncCause = SyncCause_SR.SYNC_CAUSE__NONE;
            this.BinaryDateTime = 0;
            this.IsSyncAllowed = false;

        }

        public SyncStatus_SR(SyncState_SR syncState, UInt64 totalNumberOfLogicalBlocksInCurrentSync, UInt64 logicalBlocksAlreadySynced, UInt64 primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete, UInt64 primalLogicalBlocksAlreadySynced_obsolete, SyncCause_SR lastSyncCause, Int64 binaryDateTime, Boolean isSyncAllowed)
        {
            this.SyncState = syncState;
            this.TotalNumberOfLogicalBlocksInCurrentSync = totalNumberOfLogicalBlocksInCurrentSync;
            this.LogicalBlocksAlreadySynced = logicalBlocksAlreadySynced;
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = primalTotalNumberOfLogicalBlocksInCurrentSync_obsolete;
            this.PrimalLogicalBlocksAlreadySynced_obsolete = primalLogicalBlocksAlreadySynced_obsolete;
            this.LastSyncCause = lastSyncCause;
            this.BinaryDateTime = binaryDateTime;
            this.IsSyncAllowed = isSyncAllowed;
        }

        /// <summary>
        /// Enums are written as their int values and the flag as 1 or 0. With SyncState at an
        /// underlying value of 2 and a total of 4096, the text begins "&lt;&lt;2&gt;&lt;1000&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write('<');
            {
                s.Write(string.Format("<{0:X}>", (int)this.SyncState));
                s.Write(string.Format("<{0:X}>", this.TotalNumberOfLogicalBlocksInCurrentSync));
                s.Write(string.Format("<{0:X}>", this.LogicalBlocksAlreadySynced));
                s.Write(string.Format("<{0:X}>", this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete));
                s.Write(string.Format("<{0:X}>", this.PrimalLogicalBlocksAlreadySynced_obsolete));
                s.Write(string.Format("<{0:X}>", (int)this.LastSyncCause));
                // Hex formatting of a negative Int64 yields its two's-complement digits, so -1 is
                // written as "FFFFFFFFFFFFFFFF". The matching read must therefore interpret the
                // text as signed.
                s.Write(string.Format("<{0:X}>", this.BinaryDateTime));
                s.Write(string.Format("<{0:X}>", this.IsSyncAllowed ? 1 : 0));
            }
            s.Write('>');
        }

        /// <summary>
        /// Each field is read with '*' as its end character, so none of these reads is expected to
        /// hit a container end. Only the leading '&lt;' and trailing '&gt;' are checked directly,
        /// and the per-field success results are ignored.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);
            if (c[0] == containerEndChar)
            {
                return false;
            }
            if (c[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // The local starts at the NONE member, so an unassigned out parameter is not an issue.
            // DeserializeEnum overwrites it in any case.
            SyncState_SR _SyncState_0 = SyncState_SR.SYNC_STATE__NONE;
            // The enum is read back from the int that Serialize wrote. Nothing here checks that
            // the value names a defined member.
            BaseSerializable.DeserializeEnum<SyncState_SR>(s, '*', out _SyncState_0);
            this.SyncState = _SyncState_0;
            UInt64 _TotalNumberOfLogicalBlocksInCurrentSync_1 = 0;
            BaseSerializable.DeserializeUlong(s, '*', out _TotalNumberOfLogicalBlocksInCurrentSync_1);
            this.TotalNumberOfLogicalBlocksInCurrentSync = _TotalNumberOfLogicalBlocksInCurrentSync_1;
            UInt64 _LogicalBlocksAlreadySynced_2 = 0;
            BaseSerializable.DeserializeUlong(s, '*', out _LogicalBlocksAlreadySynced_2);
            this.LogicalBlocksAlreadySynced = _LogicalBlocksAlreadySynced_2;
            UInt64 _PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete_3 = 0;
            BaseSerializable.DeserializeUlong(s, '*', out _PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete_3);
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = _PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete_3;
            UInt64 _PrimalLogicalBlocksAlreadySynced_obsolete_4 = 0;
            BaseSerializable.DeserializeUlong(s, '*', out _PrimalLogicalBlocksAlreadySynced_obsolete_4);
            this.PrimalLogicalBlocksAlreadySynced_obsolete = _PrimalLogicalBlocksAlreadySynced_obsolete_4;
            SyncCause_SR _LastSyncCause_5 = SyncCause_SR.SYNC_CAUSE__NONE;
            BaseSerializable.DeserializeEnum<SyncCause_SR>(s, '*', out _LastSyncCause_5);
            this.LastSyncCause = _LastSyncCause_5;
            Int64 _BinaryDateTime_6 = 0;
            // The signed reader is used here because Serialize wrote this field from an Int64.
            // Using the unsigned reader would mismatch negative values.
            BaseSerializable.DeserializeLong(s, '*', out _BinaryDateTime_6);
            this.BinaryDateTime = _BinaryDateTime_6;
            Boolean _IsSyncAllowed_7 = false;
            // This reads the 1/0 token that Serialize produced from the flag.
            BaseSerializable.DeserializeBool(s, '*', out _IsSyncAllowed_7);
            this.IsSyncAllowed = _IsSyncAllowed_7;
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(System.IO.StreamReader s)
        {
            bool hasMore = this.Deserialize(s, '*');
            if (!hasMore)
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// This is a lexicographic comparison over the eight fields in declaration order. The first
        /// field that differs decides the result, for example two statuses with equal SyncState are
        /// ordered by their block totals. Enums compare by underlying value and false sorts before
        /// true. A null o causes a NullReferenceException.
        /// </summary>
        public override int CompareTo(object o)
        {
            int compareResult;

            var other = (SyncStatus_SR)(o);

            compareResult = SyncState.CompareTo(other.SyncState);
            if (compareResult != 0) return compareResult;

            compareResult = TotalNumberOfLogicalBlocksInCurrentSync.CompareTo(other.TotalNumberOfLogicalBlocksInCurrentSync);
            if (compareResult != 0) return compareResult;

            compareResult = LogicalBlocksAlreadySynced.CompareTo(other.LogicalBlocksAlreadySynced);
            if (compareResult != 0) return compareResult;

            compareResult = PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete.CompareTo(other.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete);
            if (compareResult != 0) return compareResult;

            compareResult = PrimalLogicalBlocksAlreadySynced_obsolete.CompareTo(other.PrimalLogicalBlocksAlreadySynced_obsolete);
            if (compareResult != 0) return compareResult;

            compareResult = LastSyncCause.CompareTo(other.LastSyncCause);
            if (compareResult != 0) return compareResult;

            compareResult = BinaryDateTime.CompareTo(other.BinaryDateTime);
            if (compareResult != 0) return compareResult;

            compareResult = IsSyncAllowed.CompareTo(other.IsSyncAllowed);
            if (compareResult != 0) return compareResult;


            return 0;
        }

        /// <summary>
        /// Equal means every field is equal, because CompareTo returns 0 only after all eight
        /// comparisons tie.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        /// <summary>
        /// Summing field hashes makes equal objects hash alike. However, swapping values between
        /// the two counters produces the same hash, so such objects collide.
        /// </summary>
        public override int GetHashCode()
        {
            int a = 0;
            a += SyncState.GetHashCode();
            a += TotalNumberOfLogicalBlocksInCurrentSync.GetHashCode();
            a += LogicalBlocksAlreadySynced.GetHashCode();
            a += PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete.GetHashCode();
            a += PrimalLogicalBlocksAlreadySynced_obsolete.GetHashCode();
            a += LastSyncCause.GetHashCode();
            a += BinaryDateTime.GetHashCode();
            a += IsSyncAllowed.GetHashCode();

            return a;
        }

        /// <summary>
        /// Enums print by name when the value is defined and as a number otherwise, counters print
        /// in decimal, and the flag prints as True or False. Each field is followed by a space.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append('<');
            sb.Append("SyncState=");
            sb.Append(SyncState);
            sb.Append(" ");
            sb.Append("TotalNumberOfLogicalBlocksInCurrentSync=");
            sb.Append(TotalNumberOfLogicalBlocksInCurrentSync);
            sb.Append(" ");
            sb.Append("LogicalBlocksAlreadySynced=");
            sb.Append(LogicalBlocksAlreadySynced);
            sb.Append(" ");
            sb.Append("PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete=");
            sb.Append(PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete);
            sb.Append(" ");
            sb.Append("PrimalLogicalBlocksAlreadySynced_obsolete=");
            sb.Append(PrimalLogicalBlocksAlreadySynced_obsolete);
            sb.Append(" ");
            sb.Append("LastSyncCause=");
            sb.Append(LastSyncCause);
            sb.Append(" ");
            sb.Append("BinaryDateTime=");
            sb.Append(BinaryDateTime);
            sb.Append(" ");
            sb.Append("IsSyncAllowed=");
            sb.Append(IsSyncAllowed);
            sb.Append(" ");
            sb.Append('>');
            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {

            // Draws from 0 to 99, which can give enum values with no named member. Serialize and
            // Deserialize still round-trip them as ints.
            this.SyncState = (SyncState_SR)(rand.Next(0, 100));
            this.TotalNumberOfLogicalBlocksInCurrentSync = BaseSerializable.NextUInt64(rand);
            this.LogicalBlocksAlreadySynced = BaseSerializable.NextUInt64(rand);
            this.PrimalTotalNumberOfLogicalBlocksInCurrentSync_obsolete = BaseSerializable.NextUInt64(rand);
            this.PrimalLogicalBlocksAlreadySynced_obsolete = BaseSerializable.NextUInt64(rand);
            this.LastSyncCause = (SyncCause_SR)(rand.Next(0, 100));
            // The signed field uses NextInt64 so that its random values can include negatives,
            // matching its Int64 type.
            this.BinaryDateTime = BaseSerializable.NextInt64(rand);
            // Next(0, 1) always returns 0 because the upper bound is exclusive, so this always
            // sets IsSyncAllowed to false.
            this.IsSyncAllowed = (rand.Next(0, 1) != 0);

        }
    }
}
