/*
 * Carries an optional DriverBm_SR and moves it to and from a stream, with a flag marking whether
 * it is present. When the bitmap is set the output is '<', <1>, the bitmap's own text and '>';
 * when it is null the output is just <<0>>. Deserialize reads the flag and parses the nested
 * bitmap only when the flag is nonzero. Null counts as its own value in CompareTo, GetHashCode and
 * ToString.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetFullBitmapRsp_SR : BaseSerializable
    {
        public DriverBm_SR DriverBitmap { get; protected set; }

        public GetFullBitmapRsp_SR()
        {
            DriverBitmap = null;
        }
        public GetFullBitmapRsp_SR(DriverBm_SR driverBitmap)
        {
            DriverBitmap = driverBitmap;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              

            // 0 marks a missing bitmap and 1 marks a present one; this is the int that Deserialize
            // reads first.
            var drIsNull = DriverBitmap == null ? 0 : 1;
            
            s.Write("<{0:X}>", drIsNull);

            if (drIsNull != 0)
            {
                DriverBitmap.Serialize(s);
            }

            s.Write(">");
        }

        /// <summary>
        /// Returns false if the stream opens with containerEndChar. Otherwise it requires '&lt;'
        /// and '&gt;' around the flag and the optional bitmap, and throws FormatException on any
        /// other outer marker.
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

            int driverBitmapIsNull;
            BaseSerializable.DeserializeInt(s, '*', out driverBitmapIsNull);

            // When the flag is zero the property keeps its current value. On a new object that
            // value is the null set by the parameterless constructor.
            if (driverBitmapIsNull != 0)
            {
                DriverBitmap = new DriverBm_SR();

                DriverBm_SR driverBitmap = new DriverBm_SR();
                driverBitmap.Deserialize(s, '*');
                DriverBitmap = driverBitmap;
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
            
            GetFullBitmapRsp_SR obj = (GetFullBitmapRsp_SR)o;

            bool drIsNull = DriverBitmap == null;
            bool drObjIsNull = obj.DriverBitmap == null;
            // Null sorts after non-null because true follows false. A present bitmap compared with
            // a missing one therefore returns -1.
            var nullCompareResult = drIsNull.CompareTo(drObjIsNull);
            if (nullCompareResult != 0)
                return nullCompareResult;

            if (drIsNull == false)
            {
                compareResult = DriverBitmap.CompareTo(obj.DriverBitmap); 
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
            
            // A null bitmap contributes nothing, so it hashes to 0.
            if (DriverBitmap != null)
                result += DriverBitmap.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("DriverBitmap=");
            if (DriverBitmap == null)
            {
                text.Append("NA");
            }
            else
            {
                text.Append(DriverBitmap.ToString());
            }
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // An even random draw gives a null bitmap. An odd draw creates a new DriverBm_SR and
            // fills it from the same Random.
            bool DriverBitmapNull = (rand.Next(0, Int32.MaxValue) % 2) == 0;

            if (DriverBitmapNull == false)
            {
                DriverBitmap = new DriverBm_SR();
                DriverBitmap.SetRandom(rand);
            }
            else
            {
                DriverBitmap = null;
            }
        }
    }
}
