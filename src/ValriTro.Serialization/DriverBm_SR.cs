/*
 * Holds a resync sequence value and an ordered list of BitmapRegion_SR, serialized inside the
 * usual '<' ... '>' frame. The list is written as "[", then each region's own text, then "]".
 * Deserialize reads regions one by one until a region read returns false on ']', so the list has
 * no length prefix and the closing bracket doubles as the terminator. CompareTo, Equals and
 * GetHashCode walk the list in order, so the same regions in a different order are unequal.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class DriverBm_SR : BaseSerializable
    {
        public UInt64 ResyncSyq { get; protected set; }
        public List<BitmapRegion_SR> BitmapRegions { get; protected set; }
        public DriverBm_SR()
        {
            ResyncSyq = 0;
            BitmapRegions = new List<BitmapRegion_SR>();
        }
        /// <summary>
        /// Keeps the given list object itself, not a copy.
        /// </summary>
        public DriverBm_SR(UInt64 resyncSyq,List<BitmapRegion_SR> bitmapRegions)
        {
            ResyncSyq = resyncSyq;
            BitmapRegions = bitmapRegions;
        }
        /// <summary>
        /// Example: sequence 5 with one region gives "&lt;&lt;5&gt;[", that region's text, then
        /// "]&gt;"; an empty list gives "&lt;&lt;5&gt;[]&gt;".
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            s.Write(String.Format("<{0:X}>", ResyncSyq));            s.Write("[");
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                BitmapRegions[i].Serialize(s);
            }
            s.Write("]");
            s.Write(">");
        }
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] buffer = new char[2];
            s.Read(buffer, 0, 1);

            if (buffer[0] == containerEndChar)
            {
                return false;
            }
            
            if (buffer[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            UInt64 field_ResyncSyq = 0;
            DeserializeUlong(s, '*', out field_ResyncSyq);
            // Regions are appended to the existing list, so the read refuses to start when the
            // list already holds any. Call this on a fresh or emptied instance.
            ResyncSyq = field_ResyncSyq;            if (BitmapRegions.Count > 0) throw new FormatException("BitmapRegions is not empty");
            s.Read(buffer, 0, 1);
            if (buffer[0] != '[')
            {
                throw new FormatException("List serialization does not start with '['");
            }
            // Each pass reads one region. BitmapRegion_SR.Deserialize consumes the ']' when it
            // finds it as the first character and returns false, so no separate ']' read follows
            // the loop. A region starting with anything other than '<' or ']' throws.
            for (; ; )
            {
                BitmapRegion_SR temp = new BitmapRegion_SR();
                bool result = temp.Deserialize(s, ']');
                if (result)
                {
                    BitmapRegions.Add(temp);
                }
                else
                {
                    break;
                }
            }

            s.Read(buffer, 0, 1);
            if (buffer[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }
        public override void Deserialize(StreamReader s)
        {
            bool success = Deserialize(s, '*');
            if (!success)
            {
                throw new FormatException("main class deserialization failed");
            }
        }
        /// <summary>
        /// Compares the sequence, then the list counts as a raw difference (2 regions against 3
        /// gives -1), then each pair of regions in order.
        /// </summary>
        public override int CompareTo(object o)
        {
            DriverBm_SR obj = (DriverBm_SR)o;
            int result;
            
            result = ResyncSyq.CompareTo(obj.ResyncSyq);            if (result != 0) return result;            if (BitmapRegions.Count != obj.BitmapRegions.Count)
            {
                return BitmapRegions.Count - obj.BitmapRegions.Count;
            }
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                result = BitmapRegions[i].CompareTo(obj.BitmapRegions[i]);
                if (result != 0) return result;
            }
            return 0;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return (CompareTo(obj) == 0);
        }
        /// <summary>
        /// Starts from the sequence hash and folds in each region's hash with *31 and overflow
        /// wrapping, so region order affects the result.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            
            hashCode += ResyncSyq.GetHashCode();
            unchecked
            {
                foreach (BitmapRegion_SR region in BitmapRegions)
                {
                    hashCode = hashCode * 31 + region.GetHashCode();
                }
            }
            return hashCode;
        }
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<");
            builder.Append("ResyncSyq=");
            builder.Append(ResyncSyq.ToString());
            builder.Append(" ");
            builder.Append("BitmapRegions=");
            builder.Append("[");
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                builder.Append(BitmapRegions[i]+" ");
            }
            builder.Append("]");
            builder.Append(" ");
            builder.Append(">");
            return builder.ToString();
        }
        /// <summary>
        /// Adds 0 to 999 random regions to the list, placed after any entries it already has.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            ResyncSyq = NextUInt64(rand);
            Int32 number3 = rand.Next(0, 1000);
            for (Int32 i = 0; i < number3; i++)
            {
                BitmapRegion_SR temp = new BitmapRegion_SR();
                temp.SetRandom(rand);
                BitmapRegions.Add(temp);
            }
        }

    }
}
