/*
 * Holds one 64-bit size value and round-trips it on a stream as hex inside two levels of angle
 * brackets, so a size of 4096 is written as <<1000>>. Deserialize validates the outer '<' and '>'
 * and reads the inner field between them. CompareTo orders by size and drives Equals. GetHashCode
 * and ToString use only the size, and ToString prints it in decimal.
 */
using System;
using ValriTro.Serialization;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class GetProtectedVolSizeRsp_SR : BaseSerializable
    {
        public ulong Size { get; protected set; }    

        public GetProtectedVolSizeRsp_SR()
        {
            Size = 0;
        }
        public GetProtectedVolSizeRsp_SR(ulong size)
        {
            Size = size;
        }
        
        public override void Serialize(System.IO.StreamWriter s)
        {
            s.Write("<");              
            s.Write("<{0:X}>", Size);

            s.Write(">");
        }

        /// <summary>
        /// Returns false when the first character is containerEndChar, so an enclosing list can
        /// stop reading. Bad outer markers throw FormatException.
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

            ulong size = default(ulong);
            BaseSerializable.DeserializeUlong(s, '*', out size);
            Size = size;
            
            s.Read(classStarts, 0, 1);
            if (classStarts[0] != '>')
            {
                throw new System.FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// If the stream begins with '*', the inner call returns false and this method throws a
        /// FormatException.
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
            
            GetProtectedVolSizeRsp_SR obj = (GetProtectedVolSizeRsp_SR)o;
            
            
            // Sizes compare as unsigned numbers; for example, 512 sorts before 4096.
            compareResult = Size.CompareTo(obj.Size); 
            if (compareResult != 0)
                return compareResult;
            
            
            return 0;
        }

        public override bool Equals(Object obj)
        {
            // Null and other runtime types are rejected here, before CompareTo performs its cast.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            int result = 0;
            
            result += Size.GetHashCode();
            
            return result;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append("<");
            
            text.Append("Size=");
            text.Append(Size.ToString());
            text.Append(" ");
            
            text.Append(">");
            return text.ToString();
        }

        public override void SetRandom(Random rand)
        {
            Size = NextUInt64(rand);
        }
    }
}
