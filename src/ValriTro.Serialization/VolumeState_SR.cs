/*
 * Wraps an optional VolumeStateInfo_SR and round-trips it on a stream behind a presence flag.
 * Serialize writes '<', then <1> followed by the info's own text, or <0> alone when the info is
 * null, then '>'. Deserialize reads the flag and parses an info object only when the flag is
 * nonzero. CompareTo, GetHashCode and ToString treat a null info as its own value: it sorts after
 * any present info, adds 0 to the hash and prints as NA.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class VolumeState_SR : BaseSerializable
    {
        public VolumeStateInfo_SR Info { get; protected set; }

        public VolumeState_SR()
        {
            Info = null;
        }
        public VolumeState_SR(VolumeStateInfo_SR info)
        {
            Info = info;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              

            // 1 means an info object follows and 0 means none does; Deserialize reads this value
            // back as an int.
            var drIsNull = Info == null ? 0 : 1;
            
            s.Write("<{0:X}>", drIsNull);

            if (drIsNull != 0)
            {
                Info.Serialize(s);
            }

            s.Write(">");
        }

        /// <summary>
        /// Returns false if the first character is containerEndChar. Otherwise it requires '&lt;',
        /// the flag, an optional info and '&gt;'.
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

            int infoIsNull;
            BaseSerializable.DeserializeInt(s, '*', out infoIsNull);

            // A zero flag leaves Info unchanged, so a fresh instance stays null.
            if (infoIsNull != 0)
            {
                Info = new VolumeStateInfo_SR();

                VolumeStateInfo_SR info = new VolumeStateInfo_SR();
                // The nested info is read with '*' as its end marker, so it must begin with '<' to
                // be parsed.
                info.Deserialize(s, '*');
                Info = info;
            }

            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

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
            
            VolumeState_SR obj = (VolumeState_SR)o;

            bool drIsNull = Info == null;
            bool drObjIsNull = obj.Info == null;
            // Null sorts after non-null because true follows false; for example, a null Info
            // compared with a set Info returns 1.
            var nullCompareResult = drIsNull.CompareTo(drObjIsNull);
            if (nullCompareResult != 0)
                return nullCompareResult;

            if (drIsNull == false)
            {
                // This branch runs only when both sides hold an info, so the call cannot meet a
                // null argument.
                compareResult = Info.CompareTo(obj.Info); 
                if (compareResult != 0)
                    return compareResult;
            }
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            if (Info != null)
                result += Info.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("Info=");
            if (Info == null)
            {
                text.Append("NA");
            }
            else
            {
                text.Append(Info.ToString());
            }
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // An even draw leaves Info null, and an odd draw creates a new info and randomizes it
            // from the same Random.
            bool InfoNull = (rand.Next(0, Int32.MaxValue) % 2) == 0;

            if (InfoNull == false)
            {
                Info = new VolumeStateInfo_SR();
                Info.SetRandom(rand);
            }
            else
            {
                Info = null;
            }
        }
    }
}
