/*
 * Holds a fixed set of nineteen numeric counters, offsets, durations and identifiers, and converts
 * them to and from a positional, bracketed hexadecimal text form. Serialize writes each value in
 * declaration order, and Deserialize reads them back in that same order through the base class
 * helpers. The constructor parameters, CompareTo, GetHashCode, ToString and SetRandom walk the
 * fields in the same order, so adding or moving a field means changing all of them together.
 * Equality is defined through CompareTo, and the hash is a plain sum of the field hashes.
 */
using System;
using System.IO;

namespace ValriTro.Serialization
{
    /// <summary>
    /// Properties have protected setters, so outside code changes them only through the
    /// constructors, Deserialize or SetRandom, while subclasses can also assign them directly.
    /// </summary>
    public class CscanStatus_SR : BaseSerializable
    {
        /// <summary>
        /// The five ulong properties (SweepId, CompareId, LastCompleteSweepId,
        /// LastCompleteCompareId, StatsLiveContextId) are read with DeserializeUlong and the other
        /// fourteen, typed long, with DeserializeLong, so changing a property's type means changing
        /// its Deserialize call to match.
        /// </summary>
        public ulong SweepId { get; protected set; }
        public ulong CompareId { get; protected set; }
        public long DiskSizeLbs { get; protected set; }
        public long CurReadOffset { get; protected set; }
        public long CurCompareOffset { get; protected set; }
        public long AlreadyReadLbs { get; protected set; }
        public long TotalMatchesLbs { get; protected set; }
        public long TotalMismatchesLbs { get; protected set; }
        public long TotalInvalidLbs { get; protected set; }
        public long MinMismatchOffsetLbs { get; protected set; }
        public long MaxMismatchOffsetLbs { get; protected set; }
        public long CurSweepElapsedSinceStartSecs { get; protected set; }
        public long LastCompleteSweepDurationSecs { get; protected set; }
        public ulong LastCompleteSweepId { get; protected set; }
        public long LastCompleteCompareDurationSecs { get; protected set; }
        public long CurCompareElapsedSinceStartSecs { get; protected set; }
        public ulong LastCompleteCompareId { get; protected set; }
        public long SweepCompareGapSecs { get; protected set; }
        public ulong StatsLiveContextId { get; protected set; }
        /// <summary>
        /// Produces an instance with every field zero; Deserialize and SetRandom each assign all
        /// nineteen fields, except that a Deserialize which throws part way leaves the earlier
        /// fields updated and the later ones at their previous values.
        /// </summary>
        public CscanStatus_SR()
        {
            SweepId = 0;
            CompareId = 0;
            DiskSizeLbs = 0;
            CurReadOffset = 0;
            CurCompareOffset = 0;
            AlreadyReadLbs = 0;
            TotalMatchesLbs = 0;
            TotalMismatchesLbs = 0;
            TotalInvalidLbs = 0;
            MinMismatchOffsetLbs = 0;
            MaxMismatchOffsetLbs = 0;
            CurSweepElapsedSinceStartSecs = 0;
            LastCompleteSweepDurationSecs = 0;
            LastCompleteSweepId = 0;
            LastCompleteCompareDurationSecs = 0;
            CurCompareElapsedSinceStartSecs = 0;
            LastCompleteCompareId = 0;
            SweepCompareGapSecs = 0;
            StatsLiveContextId = 0;
        }

        /// <summary>
        /// Parameters follow declaration order, which is also the wire order; many neighbouring
        /// parameters share the type long, so arguments passed in the wrong order still compile.
        /// </summary>
        public CscanStatus_SR(ulong sweepId, ulong compareId, long diskSizeLbs, long curReadOffset, long curCompareOffset, long alreadyReadLbs, long totalMatchesLbs, long totalMismatchesLbs, long totalInvalidLbs, long minMismatchOffsetLbs, long maxMismatchOffsetLbs, long curSweepElapsedSinceStartSecs, long lastCompleteSweepDurationSecs, ulong lastCompleteSweepId, long lastCompleteCompareDurationSecs, long curCompareElapsedSinceStartSecs, ulong lastCompleteCompareId, long sweepCompareGapSecs, ulong statsLiveContextId)
        {
            SweepId = sweepId;
            CompareId = compareId;
            DiskSizeLbs = diskSizeLbs;
            CurReadOffset = curReadOffset;
            CurCompareOffset = curCompareOffset;
            AlreadyReadLbs = alreadyReadLbs;
            TotalMatchesLbs = totalMatchesLbs;
            TotalMismatchesLbs = totalMismatchesLbs;
            TotalInvalidLbs = totalInvalidLbs;
            MinMismatchOffsetLbs = minMismatchOffsetLbs;
            MaxMismatchOffsetLbs = maxMismatchOffsetLbs;
            CurSweepElapsedSinceStartSecs = curSweepElapsedSinceStartSecs;
            LastCompleteSweepDurationSecs = lastCompleteSweepDurationSecs;
            LastCompleteSweepId = lastCompleteSweepId;
            LastCompleteCompareDurationSecs = lastCompleteCompareDurationSecs;
            CurCompareElapsedSinceStartSecs = curCompareElapsedSinceStartSecs;
            LastCompleteCompareId = lastCompleteCompareId;
            SweepCompareGapSecs = sweepCompareGapSecs;
            StatsLiveContextId = statsLiveContextId;
        }

        /// <summary>
        /// Writes an outer '&lt;', then each field as '&lt;' hex digits '&gt;', then an outer
        /// '&gt;', with no names or separators, so the reader relies purely on position. The X
        /// format renders a negative long in two's complement, so -1 becomes FFFFFFFFFFFFFFFF and
        /// 255 becomes FF. A freshly constructed instance writes '&lt;' followed by nineteen
        /// '&lt;0&gt;' groups and a closing '&gt;'.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write('<');
            s.Write($"<{SweepId:X}>");
            s.Write($"<{CompareId:X}>");
            s.Write($"<{DiskSizeLbs:X}>");
            s.Write($"<{CurReadOffset:X}>");
            s.Write($"<{CurCompareOffset:X}>");
            s.Write($"<{AlreadyReadLbs:X}>");
            s.Write($"<{TotalMatchesLbs:X}>");
            s.Write($"<{TotalMismatchesLbs:X}>");
            s.Write($"<{TotalInvalidLbs:X}>");
            s.Write($"<{MinMismatchOffsetLbs:X}>");
            s.Write($"<{MaxMismatchOffsetLbs:X}>");
            s.Write($"<{CurSweepElapsedSinceStartSecs:X}>");
            s.Write($"<{LastCompleteSweepDurationSecs:X}>");
            s.Write($"<{LastCompleteSweepId:X}>");
            s.Write($"<{LastCompleteCompareDurationSecs:X}>");
            s.Write($"<{CurCompareElapsedSinceStartSecs:X}>");
            s.Write($"<{LastCompleteCompareId:X}>");
            s.Write($"<{SweepCompareGapSecs:X}>");
            s.Write($"<{StatsLiveContextId:X}>");
            s.Write('>');
        }

        /// <summary>
        /// Reads one object in the layout Serialize writes and returns true. If the first character
        /// equals containerEndChar it returns false after consuming only that character, so a
        /// caller can stop at that marker. Any other first character except '&lt;' throws
        /// FormatException.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            var fch = new char[2];
            // At end of stream Read returns 0 and fch[0] keeps its initial '\0', which fails the
            // '<' check below unless containerEndChar is itself '\0'.
            s.Read(fch, 0, 1);
            if (fch[0] == containerEndChar) return false;
            if (fch[0] != '<') throw new FormatException("class serialization does not start with '<'");
            
            // Each field is read in exactly the order Serialize wrote it, with '*' passed as the
            // end character to the base helper; if a helper throws, the fields assigned before it
            // keep their new values.
            ulong sweepId;
            DeserializeUlong(s, '*', out sweepId);
            SweepId = sweepId;
            
            ulong compareId;
            DeserializeUlong(s, '*', out compareId);
            CompareId = compareId;
            
            long diskSizeLbs;
            DeserializeLong(s, '*', out diskSizeLbs);
            DiskSizeLbs = diskSizeLbs;
            
            long curReadOffset;
            DeserializeLong(s, '*', out curReadOffset);
            CurReadOffset = curReadOffset;
            
            long curCompareOffset;
            DeserializeLong(s, '*', out curCompareOffset);
            CurCompareOffset = curCompareOffset;
            
            long alreadyReadLbs;
            DeserializeLong(s, '*', out alreadyReadLbs);
            AlreadyReadLbs = alreadyReadLbs;
            
            long totalMatchesLbs;
            DeserializeLong(s, '*', out totalMatchesLbs);
            TotalMatchesLbs = totalMatchesLbs;
            
            long totalMismatchesLbs;
            DeserializeLong(s, '*', out totalMismatchesLbs);
            TotalMismatchesLbs = totalMismatchesLbs;
            
            long totalInvalidLbs;
            DeserializeLong(s, '*', out totalInvalidLbs);
            TotalInvalidLbs = totalInvalidLbs;
            
            long minMismatchOffsetLbs;
            DeserializeLong(s, '*', out minMismatchOffsetLbs);
            MinMismatchOffsetLbs = minMismatchOffsetLbs;
            
            long maxMismatchOffsetLbs;
            DeserializeLong(s, '*', out maxMismatchOffsetLbs);
            MaxMismatchOffsetLbs = maxMismatchOffsetLbs;
            
            long curSweepElapsedSinceStartSecs;
            DeserializeLong(s, '*', out curSweepElapsedSinceStartSecs);
            CurSweepElapsedSinceStartSecs = curSweepElapsedSinceStartSecs;
            
            long lastCompleteSweepDurationSecs;
            DeserializeLong(s, '*', out lastCompleteSweepDurationSecs);
            LastCompleteSweepDurationSecs = lastCompleteSweepDurationSecs;
            
            ulong lastCompleteSweepId;
            DeserializeUlong(s, '*', out lastCompleteSweepId);
            LastCompleteSweepId = lastCompleteSweepId;
            
            long lastCompleteCompareDurationSecs;
            DeserializeLong(s, '*', out lastCompleteCompareDurationSecs);
            LastCompleteCompareDurationSecs = lastCompleteCompareDurationSecs;
            
            long curCompareElapsedSinceStartSecs;
            DeserializeLong(s, '*', out curCompareElapsedSinceStartSecs);
            CurCompareElapsedSinceStartSecs = curCompareElapsedSinceStartSecs;
            
            ulong lastCompleteCompareId;
            DeserializeUlong(s, '*', out lastCompleteCompareId);
            LastCompleteCompareId = lastCompleteCompareId;
            
            long sweepCompareGapSecs;
            DeserializeLong(s, '*', out sweepCompareGapSecs);
            SweepCompareGapSecs = sweepCompareGapSecs;
            
            ulong statsLiveContextId;
            DeserializeUlong(s, '*', out statsLiveContextId);
            StatsLiveContextId = statsLiveContextId;
            
            // Consumes the outer '>' written by Serialize; at end of stream Read leaves the
            // earlier '<' in fch[0], so that case also throws.
            s.Read(fch, 0, 1);
            if (fch[0] != '>') throw new FormatException("class serialization does not end with '>'");
            return true;
        }

        /// <summary>
        /// Top-level entry point: '*' is passed as containerEndChar, so input starting with '*'
        /// makes the overload return false, which is turned into a FormatException here, and
        /// exactly one object is required.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*')) throw new FormatException("main class deserialization failed");
        }

        /// <summary>
        /// Orders two instances field by field in declaration order and returns the first nonzero
        /// result, so SweepId dominates and StatsLiveContextId only breaks complete ties. For
        /// example, an instance with SweepId 1 sorts before one with SweepId 2 whatever their other
        /// fields hold. It returns 0 only when all nineteen fields are equal.
        /// </summary>
        public override int CompareTo(Object o)
        {
            int c;
            // A direct cast, so o must be a CscanStatus_SR or a subclass of it; any other type
            // throws InvalidCastException.
            var n = (CscanStatus_SR)o;
            c = SweepId.CompareTo(n.SweepId);
            if (c != 0) return c;
            c = CompareId.CompareTo(n.CompareId);
            if (c != 0) return c;
            c = DiskSizeLbs.CompareTo(n.DiskSizeLbs);
            if (c != 0) return c;
            c = CurReadOffset.CompareTo(n.CurReadOffset);
            if (c != 0) return c;
            c = CurCompareOffset.CompareTo(n.CurCompareOffset);
            if (c != 0) return c;
            c = AlreadyReadLbs.CompareTo(n.AlreadyReadLbs);
            if (c != 0) return c;
            c = TotalMatchesLbs.CompareTo(n.TotalMatchesLbs);
            if (c != 0) return c;
            c = TotalMismatchesLbs.CompareTo(n.TotalMismatchesLbs);
            if (c != 0) return c;
            c = TotalInvalidLbs.CompareTo(n.TotalInvalidLbs);
            if (c != 0) return c;
            c = MinMismatchOffsetLbs.CompareTo(n.MinMismatchOffsetLbs);
            if (c != 0) return c;
            c = MaxMismatchOffsetLbs.CompareTo(n.MaxMismatchOffsetLbs);
            if (c != 0) return c;
            c = CurSweepElapsedSinceStartSecs.CompareTo(n.CurSweepElapsedSinceStartSecs);
            if (c != 0) return c;
            c = LastCompleteSweepDurationSecs.CompareTo(n.LastCompleteSweepDurationSecs);
            if (c != 0) return c;
            c = LastCompleteSweepId.CompareTo(n.LastCompleteSweepId);
            if (c != 0) return c;
            c = LastCompleteCompareDurationSecs.CompareTo(n.LastCompleteCompareDurationSecs);
            if (c != 0) return c;
            c = CurCompareElapsedSinceStartSecs.CompareTo(n.CurCompareElapsedSinceStartSecs);
            if (c != 0) return c;
            c = LastCompleteCompareId.CompareTo(n.LastCompleteCompareId);
            if (c != 0) return c;
            c = SweepCompareGapSecs.CompareTo(n.SweepCompareGapSecs);
            if (c != 0) return c;
            c = StatsLiveContextId.CompareTo(n.StatsLiveContextId);
            if (c != 0) return c;
            return 0;
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a base
        /// instance even with identical fields. It then defers to CompareTo, which keeps Equals and
        /// CompareTo consistent; the null check keeps a null argument from reaching the cast.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds the hash of every field that CompareTo compares, so equal instances always hash
        /// equal. Because addition ignores order, exchanging values between two fields of the same
        /// type gives the same hash, e.g. SweepId 1 with CompareId 2 versus SweepId 2 with
        /// CompareId 1.
        /// </summary>
        public override int GetHashCode()
        {
            var h = 0;
            h += SweepId.GetHashCode();
            h += CompareId.GetHashCode();
            h += DiskSizeLbs.GetHashCode();
            h += CurReadOffset.GetHashCode();
            h += CurCompareOffset.GetHashCode();
            h += AlreadyReadLbs.GetHashCode();
            h += TotalMatchesLbs.GetHashCode();
            h += TotalMismatchesLbs.GetHashCode();
            h += TotalInvalidLbs.GetHashCode();
            h += MinMismatchOffsetLbs.GetHashCode();
            h += MaxMismatchOffsetLbs.GetHashCode();
            h += CurSweepElapsedSinceStartSecs.GetHashCode();
            h += LastCompleteSweepDurationSecs.GetHashCode();
            h += LastCompleteSweepId.GetHashCode();
            h += LastCompleteCompareDurationSecs.GetHashCode();
            h += CurCompareElapsedSinceStartSecs.GetHashCode();
            h += LastCompleteCompareId.GetHashCode();
            h += SweepCompareGapSecs.GetHashCode();
            h += StatsLiveContextId.GetHashCode();
            return h;
        }

        /// <summary>
        /// Builds a readable form with field names and decimal values, unlike the positional hex of
        /// Serialize, so this output cannot be fed to Deserialize. Each pair is followed by a
        /// space, including the last, so the string ends in ' &gt;'; a default instance begins
        /// '&lt;SweepId=0 CompareId=0 '.
        /// </summary>
        public override String ToString()
        {
            var s = new System.Text.StringBuilder();
            s.Append("<");
            s.Append("SweepId=");
            s.Append(SweepId.ToString());
            s.Append(" ");
            s.Append("CompareId=");
            s.Append(CompareId.ToString());
            s.Append(" ");
            s.Append("DiskSizeLbs=");
            s.Append(DiskSizeLbs.ToString());
            s.Append(" ");
            s.Append("CurReadOffset=");
            s.Append(CurReadOffset.ToString());
            s.Append(" ");
            s.Append("CurCompareOffset=");
            s.Append(CurCompareOffset.ToString());
            s.Append(" ");
            s.Append("AlreadyReadLbs=");
            s.Append(AlreadyReadLbs.ToString());
            s.Append(" ");
            s.Append("TotalMatchesLbs=");
            s.Append(TotalMatchesLbs.ToString());
            s.Append(" ");
            s.Append("TotalMismatchesLbs=");
            s.Append(TotalMismatchesLbs.ToString());
            s.Append(" ");
            s.Append("TotalInvalidLbs=");
            s.Append(TotalInvalidLbs.ToString());
            s.Append(" ");
            s.Append("MinMismatchOffsetLbs=");
            s.Append(MinMismatchOffsetLbs.ToString());
            s.Append(" ");
            s.Append("MaxMismatchOffsetLbs=");
            s.Append(MaxMismatchOffsetLbs.ToString());
            s.Append(" ");
            s.Append("CurSweepElapsedSinceStartSecs=");
            s.Append(CurSweepElapsedSinceStartSecs.ToString());
            s.Append(" ");
            s.Append("LastCompleteSweepDurationSecs=");
            s.Append(LastCompleteSweepDurationSecs.ToString());
            s.Append(" ");
            s.Append("LastCompleteSweepId=");
            s.Append(LastCompleteSweepId.ToString());
            s.Append(" ");
            s.Append("LastCompleteCompareDurationSecs=");
            s.Append(LastCompleteCompareDurationSecs.ToString());
            s.Append(" ");
            s.Append("CurCompareElapsedSinceStartSecs=");
            s.Append(CurCompareElapsedSinceStartSecs.ToString());
            s.Append(" ");
            s.Append("LastCompleteCompareId=");
            s.Append(LastCompleteCompareId.ToString());
            s.Append(" ");
            s.Append("SweepCompareGapSecs=");
            s.Append(SweepCompareGapSecs.ToString());
            s.Append(" ");
            s.Append("StatsLiveContextId=");
            s.Append(StatsLiveContextId.ToString());
            s.Append(" ");
            s.Append(">");

            return s.ToString();
        }

        /// <summary>
        /// Assigns every field from the base NextUInt64 or NextInt64 helper, matching the helper to
        /// the property type. The draws happen one after another in declaration order, so a Random
        /// created with a given seed reproduces the same instance, and reordering these lines
        /// changes which value each field receives.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            SweepId = NextUInt64(rand);
            CompareId = NextUInt64(rand);
            DiskSizeLbs = NextInt64(rand);
            CurReadOffset = NextInt64(rand);
            CurCompareOffset = NextInt64(rand);
            AlreadyReadLbs = NextInt64(rand);
            TotalMatchesLbs = NextInt64(rand);
            TotalMismatchesLbs = NextInt64(rand);
            TotalInvalidLbs = NextInt64(rand);
            MinMismatchOffsetLbs = NextInt64(rand);
            MaxMismatchOffsetLbs = NextInt64(rand);
            CurSweepElapsedSinceStartSecs = NextInt64(rand);
            LastCompleteSweepDurationSecs = NextInt64(rand);
            LastCompleteSweepId = NextUInt64(rand);
            LastCompleteCompareDurationSecs = NextInt64(rand);
            CurCompareElapsedSinceStartSecs = NextInt64(rand);
            LastCompleteCompareId = NextUInt64(rand);
            SweepCompareGapSecs = NextInt64(rand);
            StatsLiveContextId = NextUInt64(rand);
        }
    }
}
