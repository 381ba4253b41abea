/*
 * Pairs a ReturnCode_SR with a Bitmap_SR and converts them to and from a bracketed text form.
 * Serialize writes '<', then the return code as its integer value in hex inside '<>', then hands
 * the stream to Bitmap.Serialize, then writes '>'. Deserialize reads in the same order and
 * delegates the bitmap to Bitmap_SR.Deserialize with '*' as its end character. CompareTo orders by
 * return code and then by bitmap, and Equals and GetHashCode follow those two fields.
 */
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetBackupCbtRsp_SR : BaseSerializable
    {
        public ReturnCode_SR ReturnCode { get; protected set; }
        public Bitmap_SR Bitmap { get; protected set; }

        public GetBackupCbtRsp_SR()
        {
            ReturnCode = ReturnCode_SR.RC__SUCCESS;
            Bitmap = new Bitmap_SR();
        }

        public GetBackupCbtRsp_SR(ReturnCode_SR returnCode, Bitmap_SR bitmap)
        {
            ReturnCode = returnCode;
            // The caller's Bitmap_SR is kept by reference, not copied, so later changes to it,
            // including the ones SetRandom makes here, are seen through both references.
            Bitmap = bitmap;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<"); // initiate serialization of class

            // The enum is cast to int first, so it is written as a number; an underlying value of
            // 10 becomes <A>.
            s.Write(string.Format("<{0:X}>", (int)ReturnCode));

            Bitmap.Serialize(s);

            s.Write(">"); // finish serialization of class
        }


        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] tmpChars = new char[2];

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] == containerEndChar)
            {
                return false;
            }

            if (tmpChars[0] != '<')// class serialization does not start with '<'
            {
                throw new System.FormatException("class serialization does not start with '<'");
            }

            ReturnCode_SR tmpReturnCode = ReturnCode_SR.RC__SUCCESS;
            DeserializeEnum<ReturnCode_SR>(s, '*', out tmpReturnCode);
            ReturnCode = tmpReturnCode;

            // A fresh Bitmap_SR is filled first and only then stored, so parsing never modifies
            // the previous Bitmap object.
            Bitmap_SR tmpBitmap = new Bitmap_SR();
            tmpBitmap.Deserialize(s, '*');
            Bitmap = tmpBitmap;

            s.Read(tmpChars, 0, 1);

            if (tmpChars[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if (!Deserialize(s, '*'))
            {
                throw new System.FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int ret;

            GetBackupCbtRsp_SR other = (GetBackupCbtRsp_SR)o;


            ret = ReturnCode.CompareTo(other.ReturnCode);
            if (ret != 0)
                return ret;

            ret = Bitmap.CompareTo(other.Bitmap);
            if (ret != 0)
                return ret;


            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int result = 0;

            result += ReturnCode.GetHashCode();
            result += Bitmap.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<");

            sb.Append("ReturnCode=");
            sb.Append(ReturnCode.ToString());
            sb.Append(" ");

            sb.Append("Bitmap=");
            sb.Append(Bitmap.ToString());
            sb.Append(" ");

            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(System.Random rand)
        {
            // rand.Next(0, 100) yields 0 to 99, and that number is cast straight to the enum, so
            // the result need not be a named ReturnCode_SR member. The bitmap is then randomized
            // in place.
            ReturnCode = (ReturnCode_SR)rand.Next(0, 100);
            Bitmap.SetRandom(rand);
        }
    }
}
