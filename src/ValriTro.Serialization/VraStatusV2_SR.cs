/*
 * Converts two nested records and a response wrapper to and from the bracketed hexadecimal text
 * form that RcmStatus_SR also uses, and supplies field-order comparison, equality, hashing,
 * readable text and random filling. IoSizesHistogram_SR holds two independent number lists, each
 * written as '[' followed by '<hex>' tokens and ']'. VraStatusV2_SR writes three scalars, then a
 * counter list, then two histograms inline. QueryVraStatusV2Rsp_SR wraps an optional
 * VraStatusV2_SR behind a '<0>' or '<1>' flag. Deserialization consumes characters in exactly the
 * order Serialize writes them, and every list reader appends only to an empty list.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValriTro.Serialization
{

    //
    // Definition of IoSizesHistogram_SR
    //
    public class IoSizesHistogram_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public List<UInt32> BucketBoundaries { get; protected set; }
        /// <summary>
        /// No method here ties this list's length to BucketBoundaries; each list is written, read,
        /// compared and hashed on its own.
        /// </summary>
        public List<UInt64> BucketCounters { get; protected set; }

        //
        // Constructors
        //

        public IoSizesHistogram_SR()
        {
            // Empty lists let Deserialize append to them and let Serialize and CompareTo run
            // without null checks.
            BucketBoundaries = new List<UInt32>();
            BucketCounters = new List<UInt64>();
        }

        public IoSizesHistogram_SR(List<UInt32> bucketBoundaries,
                                   List<UInt64> bucketCounters)
        {
            // Stores the caller's list references rather than copies.
            BucketBoundaries = bucketBoundaries;
            BucketCounters = bucketCounters;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            // Boundaries 512 and 4096 with counters 10, 20 and 30 become
            // <[<200><1000>][<A><14><1E>]>, and an empty histogram is <[][]>. Both lists are
            // always written, even when empty.
            s.Write("<");
            s.Write("[");
            for (int i = 0; i < BucketBoundaries.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", BucketBoundaries[i]));
            }
            s.Write("]");
            s.Write("[");
            for (int i = 0; i < BucketCounters.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", BucketCounters[i]));
            }
            s.Write("]");
            s.Write(">");
        }

        /// <summary>
        /// Returns false, having consumed one character, when that character is containerEndChar.
        /// Otherwise it requires '&lt;', two bracketed lists and '&gt;', and throws FormatException
        /// on any mismatch.
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            // The lists are only appended to, so a non-empty list is rejected with FormatException
            // before any list character is read.
            if (BucketBoundaries.Count > 0)
                throw new FormatException("BucketBoundaries is not empty");
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }
            // The loop ends when DeserializeUint, given ']' as the end character, returns false.
            // The next read then expects the second list's '['.
            while (true)
            {
                UInt32 item = 0;
                Boolean itemDeserialized = BaseSerializable.DeserializeUint(s, ']', out item);
                if (itemDeserialized)
                {
                    BucketBoundaries.Add(item);
                }
                else
                {
                    break;
                }
            }

            // The same append-only rule applies to the counters list, which is read straight after
            // the boundaries list.
            if (BucketCounters.Count > 0)
                throw new FormatException("BucketCounters is not empty");
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }
            while (true)
            {
                UInt64 item = 0;
                Boolean itemDeserialized = BaseSerializable.DeserializeUlong(s, ']', out item);
                if (itemDeserialized)
                {
                    BucketCounters.Add(item);
                }
                else
                {
                    break;
                }
            }

            // '>' has to follow the counters list directly.
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }
        override public void Deserialize(StreamReader s)
        {
            // Top-level entry point: a leading '*' makes the inner call return false, and this
            // overload then throws FormatException.
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            IoSizesHistogram_SR co = (IoSizesHistogram_SR)o;
            int compareResult;

            // Boundaries decide first, and a shorter boundary list sorts first regardless of its
            // values; 2 boundaries against 3 gives -1. Counters are compared only when all
            // boundaries are equal.
            if (BucketBoundaries.Count != co.BucketBoundaries.Count)
            {
                return BucketBoundaries.Count - co.BucketBoundaries.Count;
            }
            for (int i = 0; i < BucketBoundaries.Count; i++)
            {
                compareResult = BucketBoundaries[i].CompareTo(co.BucketBoundaries[i]);
                if (compareResult != 0)
                    return compareResult;
            }

            if (BucketCounters.Count != co.BucketCounters.Count)
            {
                return BucketCounters.Count - co.BucketCounters.Count;
            }
            for (int i = 0; i < BucketCounters.Count; i++)
            {
                compareResult = BucketCounters[i].CompareTo(co.BucketCounters[i]);
                if (compareResult != 0)
                    return compareResult;
            }

            return 0;
        }

        override public bool Equals(Object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            int hashCode = 0;
            // Summing element hashes ignores position, so lists holding the same values in a
            // different order hash alike while still comparing unequal.
            foreach (UInt32 boundary in BucketBoundaries) hashCode += boundary.GetHashCode();
            foreach (UInt64 counter in BucketCounters) hashCode += counter.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("BucketBoundaries=");
            str.Append("[");
            // Values print in decimal, each followed by a space, for example
            // <BucketBoundaries=[512 4096 ] BucketCounters=[10 20 30 ] >.
            for (int i = 0; i < BucketBoundaries.Count; i++)
            {
                str.Append(BucketBoundaries[i] + " ");
            }
            str.Append("]");
            str.Append(" ");
            str.Append("BucketCounters=");
            str.Append("[");
            for (int i = 0; i < BucketCounters.Count; i++)
            {
                str.Append(BucketCounters[i] + " ");
            }
            str.Append("]");
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            // Each list gets its own independent count from 0 to 999, and values are appended to
            // whatever the lists already hold.
            int boundariesCount = rand.Next(0, 1000);
            for (int i = 0; i < boundariesCount; i++)
            {
                UInt32 boundariesItem = 0;
                boundariesItem = NextUInt32(rand);
                BucketBoundaries.Add(boundariesItem);
            }

            int countersCount = rand.Next(0, 1000);
            for (int i = 0; i < countersCount; i++)
            {
                UInt64 countersItem = 0;
                countersItem = NextUInt64(rand);
                BucketCounters.Add(countersItem);
            }
        }
    }


    //
    // Definition of VraStatusV2_SR
    //
    public class VraStatusV2_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public UInt64 VraInternalIdentifier { get; protected set; }
        public UInt32 TimesLimitedByBwRegulator { get; protected set; }
        public UInt32 TimesNetRecvPaused { get; protected set; }
        /// <summary>
        /// An ordered list of counters, serialized as a bracketed list of hex tokens like a
        /// histogram list but with no boundaries of its own.
        /// </summary>
        public List<UInt64> CompressionLevelsHistogram { get; protected set; }
        /// <summary>
        /// Written inline as a nested object right after CompressionLevelsHistogram. The default
        /// constructor creates an empty one, so it is null only if null was passed to the other
        /// constructor.
        /// </summary>
        public IoSizesHistogram_SR IoSizesBeforeSplit { get; protected set; }
        public IoSizesHistogram_SR IoSizesAfterSplit { get; protected set; }

        //
        // Constructors
        //

        public VraStatusV2_SR()
        {
            // Creates empty lists and histograms so that Deserialize's append-only checks pass and
            // Serialize can write every part.
            VraInternalIdentifier = 0;
            TimesLimitedByBwRegulator = 0;
            TimesNetRecvPaused = 0;
            CompressionLevelsHistogram = new List<UInt64>();
            IoSizesBeforeSplit = new IoSizesHistogram_SR();
            IoSizesAfterSplit = new IoSizesHistogram_SR();
        }

        public VraStatusV2_SR(UInt64 vraInternalIdentifier,
                              UInt32 timesLimitedByBwRegulator,
                              UInt32 timesNetRecvPaused,
                              List<UInt64> compressionLevelsHistogram,
                              IoSizesHistogram_SR ioSizesBeforeSplit,
                              IoSizesHistogram_SR ioSizesAfterSplit)
        {
            VraInternalIdentifier = vraInternalIdentifier;
            TimesLimitedByBwRegulator = timesLimitedByBwRegulator;
            TimesNetRecvPaused = timesNetRecvPaused;
            CompressionLevelsHistogram = compressionLevelsHistogram;
            IoSizesBeforeSplit = ioSizesBeforeSplit;
            IoSizesAfterSplit = ioSizesAfterSplit;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            // The layout is <id><limited><paused>[levels]<before-histogram><after-histogram>
            // inside '<' and '>'. For example, id 1 with zero counters, no levels and empty
            // histograms gives <<1><0><0>[]<[][]><[][]>>.
            s.Write("<");
            s.Write(string.Format("<{0:X}>", VraInternalIdentifier));
            s.Write(string.Format("<{0:X}>", TimesLimitedByBwRegulator));
            s.Write(string.Format("<{0:X}>", TimesNetRecvPaused));
            s.Write("[");
            for (int i = 0; i < CompressionLevelsHistogram.Count; i++)
            {
                s.Write(string.Format("<{0:X}>", CompressionLevelsHistogram[i]));
            }
            s.Write("]");
            // Each histogram writes its own brackets, so no separator is needed between the two.
            IoSizesBeforeSplit.Serialize(s);
            IoSizesAfterSplit.Serialize(s);
            s.Write(">");
        }

        /// <summary>
        /// Same contract as the histogram reader: false only when the first character is
        /// containerEndChar, FormatException when it is anything other than '&lt;'.
        /// </summary>
        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {
            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 vraInternalIdentifier = 0;
            BaseSerializable.DeserializeUlong(s, '*', out vraInternalIdentifier);
            VraInternalIdentifier = vraInternalIdentifier;

            UInt32 timesLimitedByBwRegulator = 0;
            BaseSerializable.DeserializeUint(s, '*', out timesLimitedByBwRegulator);
            TimesLimitedByBwRegulator = timesLimitedByBwRegulator;

            UInt32 timesNetRecvPaused = 0;
            BaseSerializable.DeserializeUint(s, '*', out timesNetRecvPaused);
            TimesNetRecvPaused = timesNetRecvPaused;

            // The levels list is only appended to, so it has to be empty before reading.
            if (CompressionLevelsHistogram.Count > 0)
                throw new FormatException("CompressionLevelsHistogram is not empty");
            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }
            // Items are read until DeserializeUlong reports false for the ']' end character; the
            // histograms follow immediately after.
            while (true)
            {
                UInt64 item = 0;
                Boolean itemDeserialized = BaseSerializable.DeserializeUlong(s, ']', out item);
                if (itemDeserialized)
                {
                    CompressionLevelsHistogram.Add(item);
                }
                else
                {
                    break;
                }
            }

            // Each histogram is read into a freshly constructed instance and assigned only
            // afterwards. Its lists therefore start empty and pass the append-only checks in
            // IoSizesHistogram_SR.
            IoSizesHistogram_SR ioSizesBeforeSplit = new IoSizesHistogram_SR();
            ioSizesBeforeSplit.Deserialize(s, '*');
            IoSizesBeforeSplit = ioSizesBeforeSplit;

            IoSizesHistogram_SR ioSizesAfterSplit = new IoSizesHistogram_SR();
            ioSizesAfterSplit.Deserialize(s, '*');
            IoSizesAfterSplit = ioSizesAfterSplit;

            s.Read(charBuffer, 0, 1);
            // The closing '>' has to follow the second histogram directly.
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;
        }
        override public void Deserialize(StreamReader s)
        {
            // Top-level entry point: a leading '*' makes the inner call return false, and this
            // overload then throws FormatException.
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            // Lexicographic in declaration order: id, the two counters, the levels list, then the
            // before and after histograms.
            VraStatusV2_SR co = (VraStatusV2_SR)o;
            int compareResult;

            compareResult = VraInternalIdentifier.CompareTo(co.VraInternalIdentifier);
            if (compareResult != 0)
                return compareResult;

            compareResult = TimesLimitedByBwRegulator.CompareTo(co.TimesLimitedByBwRegulator);
            if (compareResult != 0)
                return compareResult;

            compareResult = TimesNetRecvPaused.CompareTo(co.TimesNetRecvPaused);
            if (compareResult != 0)
                return compareResult;

            // A shorter levels list sorts first whatever its values; lists of equal length are
            // compared element by element.
            if (CompressionLevelsHistogram.Count != co.CompressionLevelsHistogram.Count)
            {
                return CompressionLevelsHistogram.Count - co.CompressionLevelsHistogram.Count;
            }
            for (int i = 0; i < CompressionLevelsHistogram.Count; i++)
            {
                compareResult = CompressionLevelsHistogram[i].CompareTo(co.CompressionLevelsHistogram[i]);
                if (compareResult != 0)
                    return compareResult;
            }

            // Histograms compare through IoSizesHistogram_SR.CompareTo, which checks boundaries
            // before counters.
            compareResult = IoSizesBeforeSplit.CompareTo(co.IoSizesBeforeSplit);
            if (compareResult != 0)
                return compareResult;

            compareResult = IoSizesAfterSplit.CompareTo(co.IoSizesAfterSplit);
            if (compareResult != 0)
                return compareResult;

            return 0;
        }

        override public bool Equals(Object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            // Adds the hashes of every field Equals compares, including each level and both nested
            // histograms.
            int hashCode = 0;
            hashCode += VraInternalIdentifier.GetHashCode();
            hashCode += TimesLimitedByBwRegulator.GetHashCode();
            hashCode += TimesNetRecvPaused.GetHashCode();
            foreach (UInt64 level in CompressionLevelsHistogram) hashCode += level.GetHashCode();
            hashCode += IoSizesBeforeSplit.GetHashCode();
            hashCode += IoSizesAfterSplit.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            // The nested histograms print through their own ToString, so their values appear in
            // decimal as well.
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("VraInternalIdentifier=");
            str.Append(VraInternalIdentifier.ToString());
            str.Append(" ");
            str.Append("TimesLimitedByBwRegulator=");
            str.Append(TimesLimitedByBwRegulator.ToString());
            str.Append(" ");
            str.Append("TimesNetRecvPaused=");
            str.Append(TimesNetRecvPaused.ToString());
            str.Append(" ");
            str.Append("CompressionLevelsHistogram=");
            str.Append("[");
            for (int i = 0; i < CompressionLevelsHistogram.Count; i++)
            {
                str.Append(CompressionLevelsHistogram[i] + " ");
            }
            str.Append("]");
            str.Append(" ");
            str.Append("IoSizesBeforeSplit=");
            str.Append(IoSizesBeforeSplit.ToString());
            str.Append(" ");
            str.Append("IoSizesAfterSplit=");
            str.Append(IoSizesAfterSplit.ToString());
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            VraInternalIdentifier = NextUInt64(rand);

            TimesLimitedByBwRegulator = NextUInt32(rand);

            TimesNetRecvPaused = NextUInt32(rand);

            // Appends 0 to 999 random levels to the existing list.
            int chCount = rand.Next(0, 1000);
            for (int i = 0; i < chCount; i++)
            {
                UInt64 chItem = 0;
                chItem = NextUInt64(rand);
                CompressionLevelsHistogram.Add(chItem);
            }

            // The histograms are filled in place, so on a fresh instance each receives its own
            // random lists of independent lengths.
            IoSizesBeforeSplit.SetRandom(rand);
            IoSizesAfterSplit.SetRandom(rand);
        }
    }

    //
    // Definition of QueryVraStatusV2Rsp_SR
    //
    public class QueryVraStatusV2Rsp_SR : BaseSerializable
    {
        //
        // Public properties
        //

        public VraStatusV2_SR Status { get; protected set; }

        //
        // Constructors
        //

        public QueryVraStatusV2Rsp_SR()
        {
            // Null means no status. Serialize writes a '<0>' flag for it, and CompareTo,
            // GetHashCode and ToString each test for it.
            Status = null;
        }

        public QueryVraStatusV2Rsp_SR(VraStatusV2_SR status)
        {
            Status = status;
        }

        //
        // Public methods
        //

        override public void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The flag is written as <0> or <1> before the optional body, so a null status
            // serializes as <<0>>.
            Int32 nullFlag = ((Status == null) ? 0 : 1);
            s.Write(string.Format("<{0:X}>", nullFlag));
            if (nullFlag != 0)
            {
                Status.Serialize(s);
            }
            s.Write(">");
        }

        public Boolean Deserialize(StreamReader s, Char containerEndChar)
        {

            char[] charBuffer = new char[2];

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] == containerEndChar)
            {
                return false;
            }
            if (charBuffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            Int32 nullFlag;
            BaseSerializable.DeserializeInt(s, '*', out nullFlag);
            // A nonzero flag is followed by a complete VraStatusV2_SR block; with flag 0, Status
            // keeps its current value.
            if (nullFlag != 0)
            {
                Status = new VraStatusV2_SR();
                VraStatusV2_SR attrStatus = new VraStatusV2_SR();
                attrStatus.Deserialize(s, '*');
                Status = attrStatus;
            }

            s.Read(charBuffer, 0, 1);
            if (charBuffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return true;

        }
        override public void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        override public int CompareTo(object o)
        {
            QueryVraStatusV2Rsp_SR co = (QueryVraStatusV2Rsp_SR)o;
            int compareResult;

            // Bool ordering puts false before true, so a response holding a status sorts before a
            // null one. Two null statuses compare equal.
            Boolean Status_null = (Status == null);
            Boolean co_Status_null = (co.Status == null);
            compareResult = Status_null.CompareTo(co_Status_null);
            if (compareResult != 0)
                return compareResult;
            if (Status_null)
                return 0;

            compareResult = Status.CompareTo(co.Status);
            if (compareResult != 0)
                return compareResult;

            return 0;
        }

        override public bool Equals(Object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }

        // hash value has no meaning
        override public int GetHashCode()
        {
            int hashCode = 0;
            // A null status adds 0, matching Equals, which treats two null statuses as equal.
            hashCode += (Status == null) ? 0 : Status.GetHashCode();
            return hashCode;
        }

        override public string ToString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("<");
            str.Append("Status=");
            if (Status == null)
            {
                // A missing status prints as NA.
                str.Append("NA");
            }
            else
            {
                str.Append(Status.ToString());
            }
            str.Append(" ");
            str.Append(">");
            return str.ToString();
        }

        override public void SetRandom(Random rand)
        {
            // An odd random int yields a status filled with random values, and an even one leaves
            // Status null.
            Boolean iterOpt = (rand.Next(0, Int32.MaxValue) % 2 != 0);
            if (iterOpt)
            {
                Status = new VraStatusV2_SR();
                Status.SetRandom(rand);
            }
            else
            {
                Status = null;
            }
        }
    }
}
