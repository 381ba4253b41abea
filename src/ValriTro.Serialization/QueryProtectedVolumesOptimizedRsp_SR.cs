/*
 * Carries an optional map from 64-bit keys to VolumeStatusOptimized_SR values and converts it to
 * and from the bracketed stream text. Writing emits a presence flag and then, only if the map
 * exists, a run between braces in which each hex key is followed by its value's own serialization.
 * Reading reverses this and stops at the first '}' found where a key should start. CompareTo sorts
 * both maps before walking them, and GetHashCode sums key hashes, so equal content matches
 * regardless of insertion order. A null map and an empty map are kept apart throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
    public class QueryProtectedVolumesOptimizedRsp_SR : BaseSerializable
    {
        // Public properties
        public Dictionary<UInt64, VolumeStatusOptimized_SR> VolumesStatus { get; protected set; }

        // Constructor: Create a new empty instance
        public QueryProtectedVolumesOptimizedRsp_SR()
        {
            VolumesStatus = null;
        }

        // Constructor: Create a new instance from values
        public QueryProtectedVolumesOptimizedRsp_SR(Dictionary<UInt64, VolumeStatusOptimized_SR> volumesStatus)
        {
            // The dictionary is held by reference, so entries the caller adds or removes
            // afterwards are seen by Serialize, CompareTo and GetHashCode.
            this.VolumesStatus = volumesStatus;
        }

        // Serialization of the instance
        // Synchronous function
        // Throws: IOException
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            int VolumesStatus_exists = (this.VolumesStatus != null) ? 1 : 0;
            // Presence is written as 1 or 0 in hex brackets, for example "<<0>>" for a null map
            // and "<<1>{}>" for an empty one.
            s.Write(String.Format("<{0:X}>", VolumesStatus_exists));
            if (VolumesStatus_exists != 0)
            {
                s.Write("{"); // Start dict
                foreach (KeyValuePair<UInt64, VolumeStatusOptimized_SR> entry in this.VolumesStatus)
                {
                    // Each key precedes its value, so key 4096 appears as "<1000>" directly before
                    // the value's text, with no separator between entries.
                    s.Write(String.Format("<{0:X}>", entry.Key));
                    entry.Value.Serialize(s);
                }
                s.Write("}"); // End dict
            }

            s.Write(">");
        }

        // Deserialization of the instance
        // return false if containerEndChar is next (caller handles it)
        // Throws: FormatException
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] chars = new char[2];
            s.Read(chars, 0, 1);
            if (chars[0] == containerEndChar)
            {
                return false;
            }
            if (chars[0] != '<') // class starts with '<'
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            int VolumesStatus_exists = 0;
            // A nonzero flag means a dictionary block follows, and a flag of 0 makes the reader go
            // straight to the closing '>'.
            DeserializeInt(s, '*', out VolumesStatus_exists);
            if (VolumesStatus_exists != 0)
            {
                // The map is replaced up front, so a FormatException thrown by a later entry
                // leaves a partly filled dictionary in the property.
                VolumesStatus = new Dictionary<UInt64, VolumeStatusOptimized_SR>();
                if (VolumesStatus.Count > 0) throw new FormatException("VolumesStatus is not empty");
                s.Read(chars, 0, 1);
                if (chars[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'"); // Start dict
                while (true)
                {
                    bool ok;

                    UInt64 key = 0;
                    // The loop has no count; it relies on the key reader returning false when it
                    // meets '}', so "{}" yields an empty but non-null map.
                    ok = DeserializeUlong(s, '}', out key);
                    if (!ok)
                    {
                        break; // End dict
                    }
                    VolumeStatusOptimized_SR instance = new VolumeStatusOptimized_SR();
                    // A value is read with '}' as its end char; reaching '}' where a value should
                    // begin is an error here rather than an end of data, because a key has already
                    // been consumed.
                    ok = instance.Deserialize(s,'}');
                    if (ok)
                    {
                        // Assigning through the indexer means a duplicate key does not throw; the
                        // later value replaces the earlier one.
                        VolumesStatus[key] = instance;
                    }
                    else
                    {
                        throw new Exception("Unexpected dictionary value format");
                    }
                }
            }

            s.Read(chars, 0, 1);
            if (chars[0] != '>') // class ends with '>'
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!this.Deserialize(s, '*'))
            {
                throw new FormatException("main class deserialization failed");
            }
        }


        // Comparison function for objects implementing this interface.
        public override int CompareTo(Object o)
        {
            int cmp;

            QueryProtectedVolumesOptimizedRsp_SR other = (QueryProtectedVolumesOptimizedRsp_SR)o;

            bool thisEmpty = (this.VolumesStatus == null);
            bool otherEmpty = (other.VolumesStatus == null);
            // Because false orders before true, a present map sorts before a null one, and two
            // null maps return 0 at once.
            cmp = thisEmpty.CompareTo(otherEmpty);
            if (cmp != 0) return cmp;
            if (thisEmpty) return 0;
            if (this.VolumesStatus.Count != other.VolumesStatus.Count)
            {
                // Entry counts decide first: 10 entries against 7 return 3 without any key being
                // looked at.
                return (this.VolumesStatus.Count - other.VolumesStatus.Count);
            }
            // Sorted copies line both maps up by ascending key, so the walk pairs the smallest key
            // of each map, then the next, and so on.
            SortedDictionary<UInt64, VolumeStatusOptimized_SR> _this = new SortedDictionary<UInt64, VolumeStatusOptimized_SR>(this.VolumesStatus);
            SortedDictionary<UInt64, VolumeStatusOptimized_SR> _other = new SortedDictionary<UInt64, VolumeStatusOptimized_SR>(other.VolumesStatus);
            IEnumerator<KeyValuePair<UInt64, VolumeStatusOptimized_SR>> thisEnumerator = _this.GetEnumerator();
            IEnumerator<KeyValuePair<UInt64, VolumeStatusOptimized_SR>> otherEnumerator = _other.GetEnumerator();
            // Counts are equal by this point, so both enumerators finish on the same step; a
            // mismatched key returns its unsigned order before the values are compared.
            while (thisEnumerator.MoveNext() && otherEnumerator.MoveNext())
            {
                KeyValuePair<UInt64, VolumeStatusOptimized_SR> thisEntry = thisEnumerator.Current;
                KeyValuePair<UInt64, VolumeStatusOptimized_SR> otherEntry = otherEnumerator.Current;
                cmp = thisEntry.Key.CompareTo(otherEntry.Key);
                if (cmp != 0) return cmp;
                cmp = thisEntry.Value.CompareTo(otherEntry.Value);
                if (cmp != 0) return cmp;
            }

            return 0;
        }

        // Equals comparison
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (this.CompareTo(obj) == 0);
        }

        // Hash Code
        public override int GetHashCode()
        {
            int hash = 0;
            // Sums the key hashes so the result is independent of map identity and enumeration
            // order; instances that are Equal have the same keys and hash alike.
            if (this.VolumesStatus != null)
            {
                foreach (UInt64 key in this.VolumesStatus.Keys)
                {
                    hash = unchecked(hash + key.GetHashCode());
                }
            }
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<");

            sb.Append("VolumesStatus=");
            if (this.VolumesStatus == null) { sb.Append("NA"); }
            else
            {
                sb.Append("{");
                foreach (KeyValuePair<UInt64, VolumeStatusOptimized_SR> entry in this.VolumesStatus)
                {
                    // Keys appear in decimal with "=>" before each value, and a null map prints
                    // "NA".
                    sb.Append(entry.Key + "=>"); sb.Append(entry.Value + " ");
                }
                sb.Append("}");
            }
            sb.Append(" ");

            sb.Append(">");
            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // The presence choice is an odd or even draw, so roughly half of the random instances
            // carry a null map.
            bool exists = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (exists)
            {
                this.VolumesStatus = new Dictionary<UInt64, VolumeStatusOptimized_SR>();
                // Up to 999 entries are drawn; a repeated key replaces the earlier entry, so the
                // final Count can be smaller than size.
                int size = rand.Next(0, 1000);
                for (int i = 0; i < size; i++)
                {
                    UInt64 key = 0;
                    key = NextUInt64(rand);
                    VolumeStatusOptimized_SR instance = new VolumeStatusOptimized_SR();
                    instance.SetRandom(rand);
                    VolumesStatus[key] = instance;
                }
            }
            else
            {
                this.VolumesStatus = null;
            }
        }

    }
}
