/*
 * Keeps four maps from a 64-bit key to an int and moves them through the bracketed text form. In
 * that form the object sits inside '<' '>' and each map inside '{' '}' as a run of hex
 * "<key><value>" pairs. Serialize writes the maps in a fixed order (log, recovery, clone,
 * restore), and Deserialize reads them back in that order, requiring each target map to be empty
 * first. CompareTo orders the maps by count and then by key-sorted contents. Equals relies on
 * CompareTo, and GetHashCode is also unaffected by insertion order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class UpdateRestrictedVolumeStateWithRestores_SR : BaseSerializable
    {
        /// <summary>
        /// Because Deserialize checks each map for emptiness, only an object whose four maps are
        /// all empty can be read into.
        /// </summary>
        public Dictionary<ulong, int> LogVolumesStatus { get; protected set; }
        public Dictionary<ulong, int> RecoveryVolumesStatus { get; protected set; }
        public Dictionary<ulong, int> CloneVolumesStatus { get; protected set; }
        public Dictionary<ulong, int> RestoreVolumesStatus { get; protected set; }

        public UpdateRestrictedVolumeStateWithRestores_SR()
        {
            LogVolumesStatus = new Dictionary<ulong, int>();
            RecoveryVolumesStatus = new Dictionary<ulong, int>();
            CloneVolumesStatus = new Dictionary<ulong, int>();
            RestoreVolumesStatus = new Dictionary<ulong, int>();
        }

        /// <summary>
        /// The four dictionaries are stored by reference, so a later Deserialize or SetRandom adds
        /// to the caller's dictionaries, and passing a non-empty one makes Deserialize throw.
        /// </summary>
        public UpdateRestrictedVolumeStateWithRestores_SR(
                Dictionary<ulong, int> logVolumesStatus,
                Dictionary<ulong, int> recoveryVolumesStatus,
                Dictionary<ulong, int> cloneVolumesStatus,
                Dictionary<ulong, int> restoreVolumesStatus)
        {
            LogVolumesStatus = logVolumesStatus;
            RecoveryVolumesStatus = recoveryVolumesStatus;
            CloneVolumesStatus = cloneVolumesStatus;
            RestoreVolumesStatus = restoreVolumesStatus;


        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            // The map {5: 10} is written as "{<5><A>}" and an empty map as "{}", so the whole text
            // looks like "<{<5><A>}{}{}{}>".
            s.Write("{");
            // Pairs appear in the dictionary's enumeration order, not sorted by key; CompareTo
            // sorts before comparing, so this order does not affect equality.
            foreach (KeyValuePair<ulong, int> e in LogVolumesStatus)
            {
                s.Write(string.Format("<{0:X}>", e.Key));
                // An int value is formatted from its bits, so -1 is written as "FFFFFFFF".
                s.Write(string.Format("<{0:X}>", e.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<ulong, int> e in RecoveryVolumesStatus)
            {
                s.Write(string.Format("<{0:X}>", e.Key));
                s.Write(string.Format("<{0:X}>", e.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<ulong, int> e in CloneVolumesStatus)
            {
                s.Write(string.Format("<{0:X}>", e.Key));
                s.Write(string.Format("<{0:X}>", e.Value));
            }
            s.Write("}");
            s.Write("{");
            foreach (KeyValuePair<ulong, int> e in RestoreVolumesStatus)
            {
                s.Write(string.Format("<{0:X}>", e.Key));
                s.Write(string.Format("<{0:X}>", e.Value));
            }
            s.Write("}");
            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first char is containerEndChar; otherwise it reads '&lt;', four
        /// brace-wrapped maps and '&gt;' in order, throwing at the first wrong delimiter.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {

            char[] cbuf = new char[2];
            s.Read(cbuf, 0, 1);
            if (cbuf[0] == containerEndChar)
            {
                return false;
            }
            if (cbuf[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }
            // Entries are added one by one, so a map already holding data would mix old and new
            // entries; it throws instead. If a later map fails, the maps read earlier keep their
            // new entries.
            if (LogVolumesStatus.Count > 0)
                throw new System.FormatException("LogVolumesStatus is not empty");

            // The opening brace is consumed here; the loop below takes care of the closing one.
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '{')
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;
                ulong a0 = 0;
                // With '}' as the end char, the helper's false return is the loop's only normal
                // exit, so the closing brace is taken there and no separate read for it follows.
                res = DeserializeUlong(s, '}', out a0);
                if (!res)
                {
                    break;
                }
                Int32 a1 = 0;
                // A false result here means a key with no value after it, which throws a plain
                // Exception rather than a FormatException.
                res = DeserializeInt(s, '}', out a1);
                if (res)
                {
                    // The indexer overwrites, so a key that appears twice in the text keeps its
                    // last value instead of throwing.
                    LogVolumesStatus[a0] = a1;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            // Same steps as for LogVolumesStatus; the four blocks differ only in the target map.
            if (RecoveryVolumesStatus.Count > 0)
                throw new System.FormatException("RecoveryVolumesStatus is not empty");

            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '{')
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;
                ulong a0 = 0;
                res = DeserializeUlong(s, '}', out a0);
                if (!res)
                {
                    break;
                }
                Int32 a1 = 0;
                res = DeserializeInt(s, '}', out a1);
                if (res)
                {
                    RecoveryVolumesStatus[a0] = a1;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            if (CloneVolumesStatus.Count > 0)
                throw new System.FormatException("CloneVolumesStatus is not empty");

            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '{')
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;
                ulong a0 = 0;
                res = DeserializeUlong(s, '}', out a0);
                if (!res)
                {
                    break;
                }
                Int32 a1 = 0;
                res = DeserializeInt(s, '}', out a1);
                if (res)
                {
                    CloneVolumesStatus[a0] = a1;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            if (RestoreVolumesStatus.Count > 0)
                throw new System.FormatException("RestoreVolumesStatus is not empty");

            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '{')
                throw new System.FormatException("Dictionary serialization does not start with '}'");

            for (; ; )
            {
                bool res;
                ulong a0 = 0;
                res = DeserializeUlong(s, '}', out a0);
                if (!res)
                {
                    break;
                }
                Int32 a1 = 0;
                res = DeserializeInt(s, '}', out a1);
                if (res)
                {
                    RestoreVolumesStatus[a0] = a1;
                }
                else
                {
                    throw new Exception("Unexpected dictionary value format");
                }
            }
            // After the fourth map, the outer '>' must follow.
            s.Read(cbuf, 0, 1);
            if (cbuf[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }
            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            // At top level the end char is '*', so a stream that starts with '*' throws here.
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        /// <summary>
        /// Checks the maps in order, and for each one a different count decides at once, with the
        /// larger map greater. Otherwise both maps are copied into a SortedDictionary and walked in
        /// key order until a key or value differs. Example: {1:5} against {2:0} have equal counts,
        /// and keys 1 and 2 give a negative result. Only when all four maps match is 0 returned.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 res;
            UpdateRestrictedVolumeStateWithRestores_SR p1 = (UpdateRestrictedVolumeStateWithRestores_SR)o;
            // Counts are never negative, so their difference cannot overflow and its sign gives
            // the order.
            if (LogVolumesStatus.Count != p1.LogVolumesStatus.Count) return LogVolumesStatus.Count - p1.LogVolumesStatus.Count;
            // Sorting makes the result independent of insertion order, so the same pairs added in
            // any order compare as 0.
            SortedDictionary<ulong, Int32> sortedDict1 = new SortedDictionary<ulong, Int32>(LogVolumesStatus);
            SortedDictionary<ulong, Int32> sortedDict2 = new SortedDictionary<ulong, Int32>(p1.LogVolumesStatus);
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator1 = sortedDict1.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator2 = sortedDict2.GetEnumerator();
            // With equal counts both enumerators run out together, so the short-circuit && leaves
            // no pair unchecked.
            while (enumerator1.MoveNext() && enumerator2.MoveNext())
            {
                KeyValuePair<ulong, Int32> pair1 = enumerator1.Current;
                KeyValuePair<ulong, Int32> pair2 = enumerator2.Current;

                res = pair1.Key.CompareTo(pair2.Key);
                if (res != 0) return res;
                res = pair1.Value.CompareTo(pair2.Value);
                if (res != 0) return res;
            }
            ;
            // Reached only when the log maps match fully.
            if (RecoveryVolumesStatus.Count != p1.RecoveryVolumesStatus.Count) return RecoveryVolumesStatus.Count - p1.RecoveryVolumesStatus.Count;
            SortedDictionary<ulong, Int32> sortedDict3 = new SortedDictionary<ulong, Int32>(RecoveryVolumesStatus);
            SortedDictionary<ulong, Int32> sortedDict4 = new SortedDictionary<ulong, Int32>(p1.RecoveryVolumesStatus);
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator3 = sortedDict3.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator4 = sortedDict4.GetEnumerator();
            while (enumerator3.MoveNext() && enumerator4.MoveNext())
            {
                KeyValuePair<ulong, Int32> pair1 = enumerator3.Current;
                KeyValuePair<ulong, Int32> pair2 = enumerator4.Current;

                res = pair1.Key.CompareTo(pair2.Key);
                if (res != 0) return res;
                res = pair1.Value.CompareTo(pair2.Value);
                if (res != 0) return res;
            }
            ;
            if (CloneVolumesStatus.Count != p1.CloneVolumesStatus.Count) return CloneVolumesStatus.Count - p1.CloneVolumesStatus.Count;
            SortedDictionary<ulong, Int32> sortedDict5 = new SortedDictionary<ulong, Int32>(CloneVolumesStatus);
            SortedDictionary<ulong, Int32> sortedDict6 = new SortedDictionary<ulong, Int32>(p1.CloneVolumesStatus);
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator5 = sortedDict5.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator6 = sortedDict6.GetEnumerator();
            while (enumerator5.MoveNext() && enumerator6.MoveNext())
            {
                KeyValuePair<ulong, Int32> pair1 = enumerator5.Current;
                KeyValuePair<ulong, Int32> pair2 = enumerator6.Current;

                res = pair1.Key.CompareTo(pair2.Key);
                if (res != 0) return res;
                res = pair1.Value.CompareTo(pair2.Value);
                if (res != 0) return res;
            }
            ;
            if (RestoreVolumesStatus.Count != p1.RestoreVolumesStatus.Count) return RestoreVolumesStatus.Count - p1.RestoreVolumesStatus.Count;
            SortedDictionary<ulong, Int32> sortedDict7 = new SortedDictionary<ulong, Int32>(RestoreVolumesStatus);
            SortedDictionary<ulong, Int32> sortedDict8 = new SortedDictionary<ulong, Int32>(p1.RestoreVolumesStatus);
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator7 = sortedDict7.GetEnumerator();
            IEnumerator<KeyValuePair<ulong, Int32>> enumerator8 = sortedDict8.GetEnumerator();
            while (enumerator7.MoveNext() && enumerator8.MoveNext())
            {
                KeyValuePair<ulong, Int32> pair1 = enumerator7.Current;
                KeyValuePair<ulong, Int32> pair2 = enumerator8.Current;

                res = pair1.Key.CompareTo(pair2.Key);
                if (res != 0) return res;
                res = pair1.Value.CompareTo(pair2.Value);
                if (res != 0) return res;
            }
            ;
            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            // The runtime types must match exactly before the contents are compared.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Uses the contents of the dictionaries, independent of insertion order, so two objects
        /// that are Equals return the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hc = 0;
            // Each pair adds its key hash XOR its value, and since addition ignores order, so does
            // the sum. A pair adds the same amount in whichever of the four maps it sits; key 3
            // with value 5 adds 3UL.GetHashCode() ^ 5.
            foreach (KeyValuePair<ulong, Int32> pair in LogVolumesStatus) hc += pair.Key.GetHashCode() ^ pair.Value;
            foreach (KeyValuePair<ulong, Int32> pair in RecoveryVolumesStatus) hc += pair.Key.GetHashCode() ^ pair.Value;
            foreach (KeyValuePair<ulong, Int32> pair in CloneVolumesStatus) hc += pair.Key.GetHashCode() ^ pair.Value;
            foreach (KeyValuePair<ulong, Int32> pair in RestoreVolumesStatus) hc += pair.Key.GetHashCode() ^ pair.Value;
            return hc;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");
            sb.Append("LogVolumesStatus=");
            sb.Append("{");
            // Unlike Serialize, ToString writes keys and values in decimal, each value followed by
            // a space, so {5: 10} shows as "{5=>10 }".
            foreach (KeyValuePair<ulong, Int32> pair in LogVolumesStatus)
            {
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append("RecoveryVolumesStatus=");
            sb.Append("{");
            foreach (KeyValuePair<ulong, Int32> pair in RecoveryVolumesStatus)
            {
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append("CloneVolumesStatus=");
            sb.Append("{");
            foreach (KeyValuePair<ulong, Int32> pair in CloneVolumesStatus)
            {
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append("RestoreVolumesStatus=");
            sb.Append("{");
            foreach (KeyValuePair<ulong, Int32> pair in RestoreVolumesStatus)
            {
                sb.Append(pair.Key + "=>");
                sb.Append(pair.Value + " ");
            }
            sb.Append("}");
            sb.Append(" ");
            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // rand.Next(0, 1000) gives each map between 0 and 999 draws.
            Int32 dictLen = rand.Next(0, 1000);
            for (Int32 i = 0; i < dictLen; i++)
            {
                ulong key = new ulong();
                // Random keys can repeat, and the indexer then overwrites, so a map may end up
                // with fewer entries than were drawn.
                key = NextUInt64(rand);
                Int32 value = new Int32();
                // Values fall from 0 to Int32.MaxValue - 1, so random maps never hold negative
                // values.
                value = rand.Next(0, Int32.MaxValue);
                // Entries go into whatever the map already holds, because nothing is cleared
                // first.
                LogVolumesStatus[key] = value;
            }
            // The other three maps each get their own random count in the same way.
            dictLen = rand.Next(0, 1000);
            for (Int32 i = 0; i < dictLen; i++)
            {
                ulong key = new ulong();
                key = NextUInt64(rand);
                Int32 value = new Int32();
                value = rand.Next(0, Int32.MaxValue);
                RecoveryVolumesStatus[key] = value;
            }
            dictLen = rand.Next(0, 1000);
            for (Int32 i = 0; i < dictLen; i++)
            {
                ulong key = new ulong();
                key = NextUInt64(rand);
                Int32 value = new Int32();
                value = rand.Next(0, Int32.MaxValue);
                CloneVolumesStatus[key] = value;
            }
            dictLen = rand.Next(0, 1000);
            for (Int32 i = 0; i < dictLen; i++)
            {
                ulong key = new ulong();
                key = NextUInt64(rand);
                Int32 value = new Int32();
                value = rand.Next(0, Int32.MaxValue);
                RestoreVolumesStatus[key] = value;
            }
        }

    };
}
