/*
 * Holds a mirror status snapshot of ten nested serializable parts, one ulong counter and a final
 * nested part, with View typed as ViewStatusV1_SR, and converts it to and from a bracketed hex
 * text form. Serialize writes '<', then each part in a fixed order, then '>'. Deserialize expects
 * the parts in that same order, since no names are written, so the two methods must change
 * together. CompareTo compares members in declaration order and stops at the first difference,
 * Equals and GetHashCode sit on top of it, and SetRandom fills every member for tests.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization {
    #region Class MirrorStatus_SR

    public class MirrorStatus_SR : BaseSerializable {
        #region Properties

        /// <summary>
        /// Setters are protected, so after construction these values change only through
        /// Deserialize or SetRandom.
        /// </summary>
        public MirrorInfoV2_SR Info { get; protected set;  }
        public MirrorStateV2_SR State { get; protected set;  }
        public LogStatus_SR Log { get; protected set;  }
        public ViewStatusV1_SR View { get; protected set;  }
        public SyncStatusV2_SR Sync { get; protected set;  }
        public BackupStatus_SR Backup { get; protected set;  }
        public CloneStatus_SR Clone { get; protected set;  }
        public MirrorPerfCounters_SR PerfCounters { get; protected set;  }
        public JournalSizeStats_SR JournalSize { get; protected set;  }
        public ViewJournalUsageStats_SR ViewJournalUsage { get; protected set;  }
        public ulong LastViewRlItemCount { get; protected set;  }
        public CscanStatus_SR Cscan { get; protected set;  }

        #endregion

        #region Constructors

        /// <summary>
        /// Each nested property starts as a new default object and the counter starts at zero, so
        /// every method that calls into the nested parts works on a fresh instance.
        /// </summary>
        public MirrorStatus_SR() {
            Info = new MirrorInfoV2_SR();
            State = new MirrorStateV2_SR();
            Log = new LogStatus_SR();
            View = new ViewStatusV1_SR();
            Sync = new SyncStatusV2_SR();
            Backup = new BackupStatus_SR();
            Clone = new CloneStatus_SR();
            PerfCounters = new MirrorPerfCounters_SR();
            JournalSize = new JournalSizeStats_SR();
            ViewJournalUsage = new ViewJournalUsageStats_SR();
            LastViewRlItemCount = 0;
            Cscan = new CscanStatus_SR();
        }

        /// <summary>
        /// Values are assigned as given, with no null check. Passing null for any nested part makes
        /// Serialize, CompareTo, GetHashCode and ToString throw NullReferenceException later.
        /// </summary>
        public MirrorStatus_SR(   MirrorInfoV2_SR info,
            MirrorStateV2_SR state,
            LogStatus_SR log,
            ViewStatusV1_SR view,
            SyncStatusV2_SR sync,
            BackupStatus_SR backup,
            CloneStatus_SR clone,
            MirrorPerfCounters_SR perfCounters,
            JournalSizeStats_SR journalSize,
            ViewJournalUsageStats_SR viewJournalUsage,
            ulong lastViewRlItemCount,
            CscanStatus_SR cscan) 
        {
            Info = info;
            State = state;
            Log = log;
            View = view;
            Sync = sync;
            Backup = backup;
            Clone = clone;
            PerfCounters = perfCounters;
            JournalSize = journalSize;
            ViewJournalUsage = viewJournalUsage;
            LastViewRlItemCount = lastViewRlItemCount;
            Cscan = cscan;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes members by position only. Adding, removing or reordering a call here without the
        /// matching change in Deserialize breaks reading.
        /// </summary>
        public override void Serialize(StreamWriter s) {
            s.Write("<");
            Info.Serialize(s);
            State.Serialize(s);
            Log.Serialize(s);
            View.Serialize(s);
            Sync.Serialize(s);
            Backup.Serialize(s);
            Clone.Serialize(s);
            PerfCounters.Serialize(s);
            JournalSize.Serialize(s);
            ViewJournalUsage.Serialize(s);
            // The counter is written in upper-case hex inside angle brackets, so 4096 becomes
            // "<1000>".
            s.Write(String.Format("<{0:X}>", LastViewRlItemCount));
            Cscan.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// A first character equal to containerEndChar ends reading with false. This marks the end
        /// of a surrounding sequence rather than an error. A first character other than '&lt;'
        /// throws FormatException, and so does a missing closing '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar) {
            char[] cs = new char[2];
            // At end of stream Read returns 0 and cs[0] keeps its initial '\0', so an empty input
            // throws below unless containerEndChar is '\0'.
            s.Read(cs, 0, 1);
            if (cs[0] == containerEndChar) {
                return false;
            }
            if (cs[0] != '<') {
                throw new FormatException("class serialization does not start with '<'");
            }

            {
                // Nested parts are given '*' as their end character and are assigned only after
                // their read returns. An exception partway through leaves earlier properties
                // updated and later ones unchanged.
                MirrorInfoV2_SR obj = new MirrorInfoV2_SR();
                obj.Deserialize(s, '*');
                Info = obj;
            }
            {
                MirrorStateV2_SR obj = new MirrorStateV2_SR();
                obj.Deserialize(s, '*');
                State = obj;
            }
            {
                LogStatus_SR obj = new LogStatus_SR();
                obj.Deserialize(s, '*');
                Log = obj;
            }
            {
                ViewStatusV1_SR obj = new ViewStatusV1_SR();
                obj.Deserialize(s, '*');
                View = obj;
            }
            {
                SyncStatusV2_SR obj = new SyncStatusV2_SR();
                obj.Deserialize(s, '*');
                Sync = obj;
            }
            {
                BackupStatus_SR obj = new BackupStatus_SR();
                obj.Deserialize(s, '*');
                Backup = obj;
            }
            {
                CloneStatus_SR obj = new CloneStatus_SR();
                obj.Deserialize(s, '*');
                Clone = obj;
            }
            {
                MirrorPerfCounters_SR obj = new MirrorPerfCounters_SR();
                obj.Deserialize(s, '*');
                PerfCounters = obj;
            }
            {
                JournalSizeStats_SR obj = new JournalSizeStats_SR();
                obj.Deserialize(s, '*');
                JournalSize = obj;
            }
            {
                ViewJournalUsageStats_SR obj = new ViewJournalUsageStats_SR();
                obj.Deserialize(s, '*');
                ViewJournalUsage = obj;
            }
            {
                // The counter is read between ViewJournalUsage and Cscan, matching where Serialize
                // places it.
                ulong val = 0;
                DeserializeUlong(s, '*', out val);
                LastViewRlItemCount = val;
            }
            {
                CscanStatus_SR obj = new CscanStatus_SR();
                obj.Deserialize(s, '*');
                Cscan = obj;
            }

            // cs[0] still holds '<' from the opening read if this Read hits end of stream, so a
            // truncated input throws here.
            s.Read(cs, 0, 1);
            if (cs[0] != '>') {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Reads a whole object with '*' as the end character. A false result, from input that
        /// starts with '*', becomes a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s) {
            if (!Deserialize(s, '*')) {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Lexicographic order over the members as declared. The cast throws InvalidCastException
        /// for another type, and a null o fails with NullReferenceException at other.Info.
        /// </summary>
        public override int CompareTo(object o) {
            int result;

            MirrorStatus_SR other = (MirrorStatus_SR) o;

            result = Info.CompareTo(other.Info);
            if (result != 0) return result;
            result = State.CompareTo(other.State);
            if (result != 0) return result;
            result = Log.CompareTo(other.Log);
            if (result != 0) return result;
            result = View.CompareTo(other.View);
            if (result != 0) return result;
            result = Sync.CompareTo(other.Sync);
            if (result != 0) return result;
            result = Backup.CompareTo(other.Backup);
            if (result != 0) return result;
            result = Clone.CompareTo(other.Clone);
            if (result != 0) return result;
            result = PerfCounters.CompareTo(other.PerfCounters);
            if (result != 0) return result;
            result = JournalSize.CompareTo(other.JournalSize);
            if (result != 0) return result;
            result = ViewJournalUsage.CompareTo(other.ViewJournalUsage);
            if (result != 0) return result;
            result =  LastViewRlItemCount.CompareTo(other.LastViewRlItemCount);
            if (result != 0) return result;
            result = Cscan.CompareTo(other.Cscan);
            if (result != 0) return result;

            return 0;
        }

        /// <summary>
        /// The exact runtime type must match before CompareTo runs, so its cast cannot fail and a
        /// subclass instance is never equal to this type.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the twelve member hash codes. The result agrees with Equals only where each
        /// member's hash code agrees with that member's CompareTo.
        /// </summary>
        public override int GetHashCode() {
            int result = 0;
            {
                result += Info.GetHashCode();
            }
            {
                result += State.GetHashCode();
            }
            {
                result += Log.GetHashCode();
            }
            {
                result += View.GetHashCode();
            }
            {
                result += Sync.GetHashCode();
            }
            {
                result += Backup.GetHashCode();
            }
            {
                result += Clone.GetHashCode();
            }
            {
                result += PerfCounters.GetHashCode();
            }
            {
                result += JournalSize.GetHashCode();
            }
            {
                result += ViewJournalUsage.GetHashCode();
            }
            {
                result += LastViewRlItemCount.GetHashCode();
            }
            {
                result += Cscan.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Builds diagnostic text as "&lt;Name=value ... &gt;" with a trailing space before '&gt;'.
        /// The counter appears in decimal, for example 4096, while Serialize writes "&lt;1000&gt;".
        /// This text is not readable by Deserialize.
        /// </summary>
        public override String ToString() {
            StringBuilder result = new StringBuilder();

            result.Append("<");
            result.Append("Info=");
            result.Append(Info.ToString());
            result.Append(" ");
            result.Append("State=");
            result.Append(State.ToString());
            result.Append(" ");
            result.Append("Log=");
            result.Append(Log.ToString());
            result.Append(" ");
            result.Append("View=");
            result.Append(View.ToString());
            result.Append(" ");
            result.Append("Sync=");
            result.Append(Sync.ToString());
            result.Append(" ");
            result.Append("Backup=");
            result.Append(Backup.ToString());
            result.Append(" ");
            result.Append("Clone=");
            result.Append(Clone.ToString());
            result.Append(" ");
            result.Append("PerfCounters=");
            result.Append(PerfCounters.ToString());
            result.Append(" ");
            result.Append("JournalSize=");
            result.Append(JournalSize.ToString());
            result.Append(" ");
            result.Append("ViewJournalUsage=");
            result.Append(ViewJournalUsage.ToString());
            result.Append(" ");
            result.Append("LastViewRlItemCount=");
            result.Append(LastViewRlItemCount.ToString());
            result.Append(" ");
            result.Append("Cscan=");
            result.Append(Cscan.ToString());
            result.Append(" ");
            result.Append(">");

            return result.ToString();
        }

        /// <summary>
        /// All members share one Random and draw from it in this order, so reordering the calls
        /// changes the values a given seed produces.
        /// </summary>
        public override void SetRandom(Random rand) {
            Info.SetRandom(rand);
            State.SetRandom(rand);
            Log.SetRandom(rand);
            View.SetRandom(rand);
            Sync.SetRandom(rand);
            Backup.SetRandom(rand);
            Clone.SetRandom(rand);
            PerfCounters.SetRandom(rand);
            JournalSize.SetRandom(rand);
            ViewJournalUsage.SetRandom(rand);
            LastViewRlItemCount = NextUInt64(rand);
            Cscan.SetRandom(rand);
        }

        #endregion
    }

    #endregion
}
