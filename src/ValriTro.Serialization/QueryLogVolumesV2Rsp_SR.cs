/*
 * Carries an optional map from 64-bit keys to VolumeStatusV2_SR values through the bracketed text
 * format. Serialize writes a presence flag and, when the map exists, a brace-delimited run of hex
 * keys each followed by its value. The bool Deserialize overload reads the flag and then loops key
 * by key until the key reader reports the closing '}'. A null map stays distinct from an empty one
 * on the stream, in CompareTo and in ToString. Maps with the same keys and equal values compare
 * and hash alike whatever their insertion order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
    public class QueryLogVolumesV2Rsp_SR : BaseSerializable
    {
        // Public properties
        public Dictionary<UInt64, VolumeStatusV2_SR> VolumesStatus { get; protected set; }

        // Constructor: Create a new empty instance
        public QueryLogVolumesV2Rsp_SR()
        {
            VolumesStatus = null;
        }

        // Constructor: Create a new instance from values
        public QueryLogVolumesV2Rsp_SR(Dictionary<UInt64, VolumeStatusV2_SR> volumesStatus)
        {
            // Keeps the caller's dictionary rather than a copy, so edits the caller makes later
            // change what this instance serializes and compares.
            this.VolumesStatus = volumesStatus;
        }

        // Serialization of the instance
        // Synchronous function
        // Throws: IOException
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            int VolumesStatus_exists = (this.VolumesStatus != null) ? 1 : 0;
            // The flag is 1 or 0. A null map is written as "<<0>>", an empty one as "<<1>{}>", and
            // a map holding key 255 as "<<1>{<FF>" followed by the value's own output and then
            // "}>".
            s.Write(String.Format("<{0:X}>", VolumesStatus_exists));
            if (VolumesStatus_exists != 0)
            {
                s.Write("{"); // Start dict
                // Entries go out in the Dictionary's enumeration order, which is not sorted;
                // neither the reader nor CompareTo relies on that order.
                foreach (KeyValuePair<UInt64, VolumeStatusV2_SR> entry in this.VolumesStatus)
                {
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
            DeserializeInt(s, '*', out VolumesStatus_exists);
            if (VolumesStatus_exists != 0)
            {
                // The new map is assigned before any entry is read, so an exception partway
                // through leaves this instance holding only the entries read so far.
                VolumesStatus = new Dictionary<UInt64, VolumeStatusV2_SR>();
                if (VolumesStatus.Count > 0) throw new FormatException("VolumesStatus is not empty");
                s.Read(chars, 0, 1);
                if (chars[0] != '{') throw new FormatException("Dictionary serialization does not start with '}'"); // Start dict
                while (true)
                {
                    bool ok;

                    UInt64 key = 0;
                    // The key reader gets '}' as its end char, and a false result is taken as the
                    // end of the dictionary, so an empty map reads as just the two braces.
                    ok = DeserializeUlong(s, '}', out key);
                    if (!ok)
                    {
                        break; // End dict
                    }
                    VolumeStatusV2_SR instance = new VolumeStatusV2_SR();
                    // Once a key has been read, a value must follow; meeting '}' in its place
                    // makes the value reader return false, and that throws.
                    ok = instance.Deserialize(s,'}');
                    if (ok)
                    {
                        // The indexer overwrites, so a key repeated on the stream keeps only its
                        // last value.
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

            QueryLogVolumesV2Rsp_SR other = (QueryLogVolumesV2Rsp_SR)o;

            bool thisEmpty = (this.VolumesStatus == null);
            bool otherEmpty = (other.VolumesStatus == null);
            // false sorts before true, so a null map compares greater than any non-null map, while
            // two null maps are equal.
            cmp = thisEmpty.CompareTo(otherEmpty);
            if (cmp != 0) return cmp;
            if (thisEmpty) return 0;
            if (this.VolumesStatus.Count != other.VolumesStatus.Count)
            {
                // Counts are compared before contents, so a map of 3 entries sorts before one of 5
                // with a result of -2, whatever the keys.
                return (this.VolumesStatus.Count - other.VolumesStatus.Count);
            }
            // Copying into SortedDictionary puts both maps in ascending key order, so entries are
            // paired by rank and the result does not depend on insertion order.
            SortedDictionary<UInt64, VolumeStatusV2_SR> _this = new SortedDictionary<UInt64, VolumeStatusV2_SR>(this.VolumesStatus);
            SortedDictionary<UInt64, VolumeStatusV2_SR> _other = new SortedDictionary<UInt64, VolumeStatusV2_SR>(other.VolumesStatus);
            IEnumerator<KeyValuePair<UInt64, VolumeStatusV2_SR>> thisEnumerator = _this.GetEnumerator();
            IEnumerator<KeyValuePair<UInt64, VolumeStatusV2_SR>> otherEnumerator = _other.GetEnumerator();
            // With equal counts the two enumerators run out together. The first differing key
            // decides the result, and if the keys match, the first differing value does.
            while (thisEnumerator.MoveNext() && otherEnumerator.MoveNext())
            {
                KeyValuePair<UInt64, VolumeStatusV2_SR> thisEntry = thisEnumerator.Current;
                KeyValuePair<UInt64, VolumeStatusV2_SR> otherEntry = otherEnumerator.Current;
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
            // Keys are summed so the hash does not depend on enumeration order, and equal
            // instances holding distinct maps hash alike.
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
                foreach (KeyValuePair<UInt64, VolumeStatusV2_SR> entry in this.VolumesStatus)
                {
                    // Keys print in decimal and values through their own ToString; a null map
                    // prints as "<VolumesStatus=NA >".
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
            // About half of the calls set the map to null, so random data covers the absent state
            // as well as maps of 0 to 999 entries.
            bool exists = (rand.Next(0, Int32.MaxValue) % 2) != 0;
            if (exists)
            {
                this.VolumesStatus = new Dictionary<UInt64, VolumeStatusV2_SR>();
                int size = rand.Next(0, 1000);
                for (int i = 0; i < size; i++)
                {
                    UInt64 key = 0;
                    key = NextUInt64(rand);
                    VolumeStatusV2_SR instance = new VolumeStatusV2_SR();
                    instance.SetRandom(rand);
                    // A repeated key from NextUInt64 overwrites the earlier entry, so Count can
                    // end up below size.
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
