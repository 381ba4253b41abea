/*
 * Wraps a single CreateViewRc_SR result code in the usual angle-bracket record. The code is
 * written as the hex of its integer value and read back through DeserializeEnum. A fresh instance
 * holds CREATE_VIEW_RC__OK until a constructor argument or Deserialize replaces it.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class CreateViewRsp_SR : BaseSerializable
    {
        public CreateViewRc_SR CreateReturnCode          { get; protected set; }

        public CreateViewRsp_SR()
        {
            CreateReturnCode = CreateViewRc_SR.CREATE_VIEW_RC__OK;
        }


        public CreateViewRsp_SR(CreateViewRc_SR createReturnCode)
        {
            CreateReturnCode = createReturnCode;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");

            // The enum goes out as its underlying int in hex, so renumbering members changes the
            // text produced for the same member.
            s.Write("<{0:X}>", (int)CreateReturnCode);

            s.Write(">");
        }

        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // Only the first character is read here; an end-marker match returns false and leaves
            // CreateReturnCode as it was.
            s.Read(c, 0, 1);

            if (c[0] == containerEndChar)
            {
                return (false);
            }
            else if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            CreateViewRc_SR createReturnCode = CreateViewRc_SR.CREATE_VIEW_RC__OK;
            DeserializeEnum<CreateViewRc_SR>(s, '*', out createReturnCode);
            CreateReturnCode = createReturnCode;

            s.Read(c, 0, 1);

            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }
            return (true);
        }

        public override void Deserialize(StreamReader s)
        {
            bool ret = Deserialize(s, '*');
            if (ret == false)
            {
                throw new FormatException("main class deserialization failed");
            }
        }

        public override int CompareTo(object o)
        {
            int rc;

            CreateViewRsp_SR so = (CreateViewRsp_SR)o;

            // Enum CompareTo compares underlying values, so codes order by number and not by name.
            rc = CreateReturnCode.CompareTo(so.CreateReturnCode);
            if (rc != 0) return rc;

            return 0;
        }

        public override Boolean Equals(Object obj)
        {
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            int h = 0;
            h += CreateReturnCode.GetHashCode();
            return h;
        }

        public override String ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<");
            s.Append("CreateReturnCode=");
            // Enum.ToString gives the member name, while Serialize writes the number; a value with
            // no named member prints as its digits.
            s.Append(CreateReturnCode.ToString());
            s.Append(" ");
            s.Append(">");
            return s.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // Next(0, 100) yields 0 to 99. That value is cast to the enum whether or not a member
            // has it, so random instances can hold unnamed codes.
            CreateReturnCode = (CreateViewRc_SR)rand.Next(0, 100);
        }
    }
}
