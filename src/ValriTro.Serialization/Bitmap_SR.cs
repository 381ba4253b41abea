/*
 * Holds an ordered list of BitmapRegion_SR entries and round-trips it through a bracketed text
 * form on a stream. Serialize writes '<', then '[', then each region's own text, then ']' and '>',
 * so an empty list becomes <[]>. Deserialize reads those markers back and relies on each region
 * returning false when it meets the closing ']'. CompareTo backs Equals, and GetHashCode walks the
 * same ordered list so that equal objects hash alike.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{
    public class Bitmap_SR : BaseSerializable
    {
        /// <summary>
        /// Deserialize and SetRandom append to this list. The second constructor stores the
        /// caller's list reference as given.
        /// </summary>
        public List<BitmapRegion_SR> BitmapRegions { get; protected set; }    

        public Bitmap_SR()
        {
            BitmapRegions = new List<BitmapRegion_SR>();
        }
        public Bitmap_SR(List<BitmapRegion_SR> bitmapRegions)
        {
            BitmapRegions = bitmapRegions;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              

            s.Write("[");
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                BitmapRegions[i].Serialize(s);
            }
            s.Write("]");
            

            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character equals containerEndChar, which is how an
        /// enclosing list learns it has ended. Otherwise it requires '&lt;' and '[', reads regions
        /// until one returns false, and then requires '&gt;'. Any other marker throws
        /// FormatException.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
            char[] classStarts = new char[2];
            s.Read(classStarts, 0, 1);
            if (classStarts[0] == containerEndChar)
            {
                return false;
            }
            if (classStarts[0] != '<')
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            // Deserialize only fills an empty list, so call it on a fresh instance; calling it
            // again on a filled object throws.
            if (BitmapRegions.Count > 0) throw new System.FormatException("BitmapRegions is not empty");
            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '[')
            {
                throw new System.FormatException("List serialization does not start with '['");
            }

            while (true)
            {
                BitmapRegion_SR bitmapRegion = new BitmapRegion_SR();
                // Passing ']' lets a region return false when it reaches the list's closing
                // bracket, which ends the loop; the next read then expects '>'.
                bool added = bitmapRegion.Deserialize(s, ']');
                if (added)
                {
                    BitmapRegions.Add(bitmapRegion);
                }
                else
                {
                    break;
                }
            }
            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// At top level '*' is the end marker, so a stream that starts with '*' returns false here,
        /// and that is turned into a FormatException.
        /// </summary>
        public override void Deserialize(System.IO.StreamReader s)
        {
            if (Deserialize(s, '*') == false)
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(Object o)
        {
            int compareResult;
            
            Bitmap_SR obj = (Bitmap_SR)o;
            
            
            // Shorter lists sort first. For example, 3 regions against 5 returns -2 before any
            // region is compared.
            if (BitmapRegions.Count != obj.BitmapRegions.Count)
            {
                return BitmapRegions.Count - obj.BitmapRegions.Count;
            }
            
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                compareResult = BitmapRegions[i].CompareTo(obj.BitmapRegions[i]);
                if (compareResult != 0)
                    return compareResult;
            }
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            // The exact type is checked first so that the cast in CompareTo only ever sees a
            // Bitmap_SR.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            // Combines each region's hash in order, so lists that compare equal hash alike.
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                // For two regions with hashes 2 and 5, the result is (0*31+2)*31+5 = 67. Overflow
                // wraps instead of throwing.
                result = unchecked(result * 31 + BitmapRegions[i].GetHashCode());
            }
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("BitmapRegions=");
            text.Append("[");
            for (int i = 0; i < BitmapRegions.Count; i++)
            {
                // Each region is followed by a space, giving text such as <BitmapRegions=[r1 r2 ]
                // >.
                text.Append(BitmapRegions[i] + " ");
            }
            text.Append("]");
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            
            // Draws 0 to 999 new regions and appends them after any regions already in the list.
            int countBitmapRegions = rand.Next(0, 1000);
            for (int i = 0; i < countBitmapRegions; i++)
            {
                BitmapRegion_SR bitmapRegion = new BitmapRegion_SR();
                bitmapRegion.SetRandom(rand);
                BitmapRegions.Add(bitmapRegion);
            }
            
        }
    }
}
