/*
 * Holds a mirror status snapshot made of ten nested serializable parts, one ulong counter and a
 * final nested part, and converts it to and from a bracketed hex text form. Serialize wraps its
 * output in '<' and '>' and lets each nested part write itself in a fixed order, and Deserialize
 * reads the parts back in that same order, so the two methods must change together. CompareTo
 * walks the members in declaration order and stops at the first difference, and Equals builds on
 * it. SetRandom fills every member from one Random to produce test values.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization {
    #region Class MirrorStatusV3_SR

    public class MirrorStatusV3_SR : BaseSerializable {
        #region Properties

        /// <summary>
        /// Setters are protected, so outside code sets these members only through the constructors,
        /// Deserialize and SetRandom.
        /// </summary>
        public MirrorInfoV2_SR Info { get; protected set;  }
        public MirrorStateV2_SR State { get; protected set;  }
        public LogStatus_SR Log { get; protected set;  }
        public ViewStatus_SR View { get; protected set;  }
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
        /// Every nested property gets a fresh default object and the counter starts at zero, so
        /// Serialize, CompareTo, GetHashCode and ToString can run on a new instance without meeting
        /// a null member.
        /// </summary>
        public MirrorStatusV3_SR() {
            Info = new MirrorInfoV2_SR();
            State = new MirrorStateV2_SR();
            Log = new LogStatus_SR();
            View = new ViewStatus_SR();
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
        /// Arguments are stored as passed, with no null check. A null nested argument makes
        /// Serialize, CompareTo, GetHashCode and ToString throw NullReferenceException, because
        /// each of them calls a method on every nested property.
        /// </summary>
        public MirrorStatusV3_SR(   MirrorInfoV2_SR info,
            MirrorStateV2_SR state,
            LogStatus_SR log,
            ViewStatus_SR view,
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
        /// The text holds no field names, so position alone identifies each member, and Deserialize
        /// must read them in exactly this order.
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
            // The {0:X} format writes the ulong as upper-case hex with no prefix, so a count of
            // 255 becomes "<FF>" and a count of 0 becomes "<0>".
            s.Write(String.Format("<{0:X}>", LastViewRlItemCount));
            Cscan.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character equals containerEndChar, which lets a caller
        /// reading a sequence detect its end. Any first character other than '&lt;' throws
        /// FormatException. On success, every property has been replaced by a freshly read value
        /// and the closing '&gt;' has been consumed.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar) {
            char[] cs = new char[2];
            // Read asks for one character. At end of stream it returns 0 and leaves cs[0] at its
            // initial '\0', which fails the '<' test below unless containerEndChar is '\0'.
            s.Read(cs, 0, 1);
            if (cs[0] == containerEndChar) {
                return false;
            }
            if (cs[0] != '<') {
                throw new FormatException("class serialization does not start with '<'");
            }

            {
                // Each part is built new and assigned only after its Deserialize call returns. If
                // a later part throws, the properties already read keep their new values and the
                // rest keep their old ones.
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
                ViewStatus_SR obj = new ViewStatus_SR();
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
                // The counter sits between ViewJournalUsage and Cscan, the same slot that
                // Serialize writes it to.
                ulong val = 0;
                DeserializeUlong(s, '*', out val);
                LastViewRlItemCount = val;
            }
            {
                CscanStatus_SR obj = new CscanStatus_SR();
                obj.Deserialize(s, '*');
                Cscan = obj;
            }

            // If the stream ends here, Read leaves cs[0] holding the '<' read at the start, so
            // this check throws instead of accepting a truncated object.
            s.Read(cs, 0, 1);
            if (cs[0] != '>') {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        /// <summary>
        /// Entry point for a whole object. It uses '*' as the end character and turns a false
        /// result, meaning the input began with '*', into a FormatException, so the caller never
        /// receives an object that was not read.
        /// </summary>
        public override void Deserialize(StreamReader s) {
            if (!Deserialize(s, '*')) {
                throw new FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Orders lexicographically in declaration order: Info decides unless it ties, then State,
        /// and so on down to Cscan. The cast throws InvalidCastException when o is another type,
        /// and a null o throws NullReferenceException at other.Info.
        /// </summary>
        public override int CompareTo(object o) {
            int result;

            MirrorStatusV3_SR other = (MirrorStatusV3_SR) o;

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
        /// Requires the exact same runtime type, so an instance of a derived class never equals a
        /// base instance. The check also guarantees that the cast inside CompareTo succeeds.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Sums the hash codes of all twelve members. Objects that are equal under CompareTo get
        /// equal sums as long as each member's GetHashCode agrees with that member's CompareTo.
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
        /// Produces readable text, not the serialization format. Members appear as Name=value, each
        /// followed by a space, so the text ends with " &gt;". The counter is printed in decimal
        /// here, for example "LastViewRlItemCount=255", where Serialize writes "&lt;FF&gt;".
        /// Deserialize cannot parse this output.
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
        /// Draws from rand in member order. A seeded Random gives repeatable values only while this
        /// order and the nested SetRandom calls stay the same.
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
