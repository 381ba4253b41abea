/*
 * Describes a view's status: a checkpoint identifier, a view type, an optional disk location, a
 * promoting flag and two block counts, converted to and from the bracketed hex text form. Dlp is
 * the only member that may be null. Serialize writes a 0 or 1 presence flag ahead of it,
 * Deserialize uses that flag to decide whether a DiskLocationParams_SR follows, and CompareTo,
 * GetHashCode and ToString each treat null explicitly. No names are written, so Serialize and
 * Deserialize must keep the same member order.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization {
    #region Class ViewStatus_SR

    public class ViewStatus_SR : BaseSerializable {
        #region Properties

        public ulong CheckpointIdentifier { get; protected set;  }
        public ViewType_SR ViewType { get; protected set;  }
        public DiskLocationParams_SR Dlp { get; protected set;  }
        public bool IsPromoting { get; protected set;  }
        public ulong TotalNumberOfPromotionLogicalBlocks { get; protected set;  }
        public ulong PromotionProgressInLogicalBlocks { get; protected set;  }

        #endregion

        #region Constructors

        /// <summary>
        /// Dlp starts null, so a default instance serializes with presence flag 0 and no location
        /// data.
        /// </summary>
        public ViewStatus_SR() {
            CheckpointIdentifier = 0;
            ViewType = ViewType_SR.VIEW_TYPE__NONE;
            Dlp = null;
            IsPromoting = false;
            TotalNumberOfPromotionLogicalBlocks = 0;
            PromotionProgressInLogicalBlocks = 0;
        }

        /// <summary>
        /// Every argument is stored as given, and dlp may be null.
        /// </summary>
        public ViewStatus_SR(   ulong checkpointIdentifier,
            ViewType_SR viewType,
            DiskLocationParams_SR dlp,
            bool isPromoting,
            ulong totalNumberOfPromotionLogicalBlocks,
            ulong promotionProgressInLogicalBlocks) 
        {
            CheckpointIdentifier = checkpointIdentifier;
            ViewType = viewType;
            Dlp = dlp;
            IsPromoting = isPromoting;
            TotalNumberOfPromotionLogicalBlocks = totalNumberOfPromotionLogicalBlocks;
            PromotionProgressInLogicalBlocks = promotionProgressInLogicalBlocks;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Example: CheckpointIdentifier 26, a ViewType whose int value is 2, no Dlp, IsPromoting
        /// false, and counts 4096 and 1024 serialize to
        /// "&lt;&lt;1A&gt;&lt;2&gt;&lt;0&gt;&lt;0&gt;&lt;1000&gt;&lt;400&gt;&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s) {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", CheckpointIdentifier));
            // The enum is written by its numeric value. Changing the numbers behind ViewType_SR
            // members changes both what is written and how existing text reads back.
            s.Write(String.Format("<{0:X}>", (int)ViewType));
            // The presence flag lets the reader know whether a nested location follows. Without
            // it, Deserialize could not tell a missing Dlp from the next field.
            int isPointer = Dlp == null ? 0 : 1;
            s.Write(String.Format("<{0:X}>", isPointer));
            if (isPointer != 0) {
                Dlp.Serialize(s);
            }
            // The bool is written as "<1>" or "<0>".
            s.Write(String.Format("<{0:X}>", IsPromoting? 1:0));
            s.Write(String.Format("<{0:X}>", TotalNumberOfPromotionLogicalBlocks));
            s.Write(String.Format("<{0:X}>", PromotionProgressInLogicalBlocks));
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character equals containerEndChar. It throws
        /// FormatException unless the data opens with '&lt;' and closes with '&gt;'. Fields are
        /// read in the same order Serialize writes them.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar) {
            char[] cs = new char[2];
            s.Read(cs, 0, 1);
            if (cs[0] == containerEndChar) {
                return false;
            }
            if (cs[0] != '<') {
                throw new FormatException("class serialization does not start with '<'");
            }

            {
                ulong val = 0;
                DeserializeUlong(s, '*', out val);
                CheckpointIdentifier = val;
            }
            {
                ViewType_SR val = ViewType_SR.VIEW_TYPE__NONE;
                DeserializeEnum(s, '*', out val);
                ViewType = val;
            }
            {
                // Any nonzero flag is taken to mean a DiskLocationParams_SR follows. Serialize
                // only ever writes 1 here.
                int val = 0;
                DeserializeInt(s, '*', out val);
                if (val != 0) {
                    Dlp = new DiskLocationParams_SR();
                    DiskLocationParams_SR obj = new DiskLocationParams_SR();
                    obj.Deserialize(s, '*');
                    Dlp = obj;
                }
            }
            {
                bool val = false;
                DeserializeBool(s, '*', out val);
                IsPromoting = val;
            }
            {
                ulong val = 0;
                DeserializeUlong(s, '*', out val);
                TotalNumberOfPromotionLogicalBlocks = val;
            }
            {
                ulong val = 0;
                DeserializeUlong(s, '*', out val);
                PromotionProgressInLogicalBlocks = val;
            }

            // If the stream ends, Read leaves cs[0] holding the opening '<', so this check throws.
            s.Read(cs, 0, 1);
            if (cs[0] != '>') {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Reads a whole object with '*' as the end character and turns a false result into a
        /// FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s) {
            if (!Deserialize(s, '*')) {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Compares fields in declaration order and returns at the first difference. The cast
        /// throws InvalidCastException when o is another type.
        /// </summary>
        public override int CompareTo(object o) {
            int result;

            ViewStatus_SR other = (ViewStatus_SR) o;

            result =  CheckpointIdentifier.CompareTo(other.CheckpointIdentifier);
            if (result != 0) return result;
            result = ViewType.CompareTo(other.ViewType);
            if (result != 0) return result;
            {
                // A null and a present location compare by their null flags. If this Dlp is null
                // and the other is not, true.CompareTo(false) returns 1, so a missing location
                // sorts after a present one. Equal flags with this side non-null mean other.Dlp is
                // non-null too when Dlp.CompareTo runs.
                bool bThisNull = Dlp == null;
                bool bOtherNull = other.Dlp == null;
                result = bThisNull.CompareTo(bOtherNull);
                if (result != 0) return result;
                if (!bThisNull) {
                    result = Dlp.CompareTo(other.Dlp);
                    if (result != 0) return result;
                }
            }
            result = IsPromoting.CompareTo(other.IsPromoting);
            if (result != 0) return result;
            result =  TotalNumberOfPromotionLogicalBlocks.CompareTo(other.TotalNumberOfPromotionLogicalBlocks);
            if (result != 0) return result;
            result =  PromotionProgressInLogicalBlocks.CompareTo(other.PromotionProgressInLogicalBlocks);
            if (result != 0) return result;

            return 0;
        }

        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode() {
            int result = 0;
            {
                result += CheckpointIdentifier.GetHashCode();
            }
            {
                result += ViewType.GetHashCode();
            }
            {
                // A missing location adds 0, so the hash sums the other five fields only.
                result += Dlp == null ? 0 : Dlp.GetHashCode();
            }
            {
                result += IsPromoting.GetHashCode();
            }
            {
                result += TotalNumberOfPromotionLogicalBlocks.GetHashCode();
            }
            {
                result += PromotionProgressInLogicalBlocks.GetHashCode();
            }
            return result;
        }

        public override String ToString() {
            StringBuilder result = new StringBuilder();

            result.Append("<");
            result.Append("CheckpointIdentifier=");
            result.Append(CheckpointIdentifier.ToString());
            result.Append(" ");
            result.Append("ViewType=");
            result.Append(ViewType.ToString());
            result.Append(" ");
            result.Append("Dlp=");
            // A null location prints as "NA". Counts print in decimal and the bool prints as True
            // or False, unlike the hex in Serialize.
            if (Dlp == null) {
                result.Append("NA");
            } else {
                result.Append(Dlp.ToString());
            }
            result.Append(" ");
            result.Append("IsPromoting=");
            result.Append(IsPromoting.ToString());
            result.Append(" ");
            result.Append("TotalNumberOfPromotionLogicalBlocks=");
            result.Append(TotalNumberOfPromotionLogicalBlocks.ToString());
            result.Append(" ");
            result.Append("PromotionProgressInLogicalBlocks=");
            result.Append(PromotionProgressInLogicalBlocks.ToString());
            result.Append(" ");
            result.Append(">");

            return result.ToString();
        }

        /// <summary>
        /// Fills fields from rand in declaration order to build test instances.
        /// </summary>
        public override void SetRandom(Random rand) {
            CheckpointIdentifier = NextUInt64(rand);
            // rand.Next(0, 100) returns 0 to 99 and the cast accepts any of them, so ViewType can
            // hold a number that has no named member.
            ViewType = (ViewType_SR)rand.Next(0, 100);
            // Next(0, int.MaxValue) returns 0 to int.MaxValue - 1, and the remainder mod 2 makes a
            // location present for odd draws, about half the time.
            bool bExistsDlp = (rand.Next(0, int.MaxValue) % 2) != 0;
            if (bExistsDlp) {
                Dlp = new DiskLocationParams_SR();
                Dlp.SetRandom(rand);
            } else {
                Dlp = null;
            }
            IsPromoting = rand.Next(0, 1) != 0 ? true : false;
            TotalNumberOfPromotionLogicalBlocks = NextUInt64(rand);
            PromotionProgressInLogicalBlocks = NextUInt64(rand);
        }

        #endregion
    }

    #endregion
}
