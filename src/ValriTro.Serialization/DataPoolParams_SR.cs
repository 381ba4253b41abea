/*
 * Holds one 64-bit flags value and converts it to and from a bracketed text form. Serialize writes
 * an outer '<', the flags in hexadecimal inside their own brackets, then '>', so 255 becomes
 * "<<FF>>". The two-argument Deserialize reads that form back, but returns false if the first
 * character is the end marker of an enclosing container. The one-argument overload treats that
 * case as an error. Equality, hashing and ordering use Flags alone.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class DataPoolParams_SR : BaseSerializable
    {
        public UInt64 Flags { get; protected set; }

        public DataPoolParams_SR()
        {
            Flags = 0;
        }

        public DataPoolParams_SR( UInt64 flags)
        {

            Flags = flags;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            s.Write(String.Format("<{0:X}>", Flags));
            s.Write(">");
        }


        /// <summary>
        /// Returning false without consuming anything more lets a caller that reads a list stop
        /// cleanly when it meets its own closing character.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            // A fresh array holds '\0', so if the stream is already exhausted Read leaves that
            // value and the '<' check below throws.
            s.Read(c, 0, 1);

            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            

            UInt64 _Flags;
            // The flags are read with '*' as the end character, so only a real value is accepted
            // at this position.
            DeserializeUlong(s, '*', out _Flags);
            Flags = _Flags;
            
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        public override void Deserialize(StreamReader s)
        {
            if ( !Deserialize(s, '*') )
            {
                throw new FormatException("main class deserialization failed");
            }

        }

        /// <summary>
        /// o must be a non-null DataPoolParams_SR, because any other type fails the cast and null
        /// fails on other.Flags.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            DataPoolParams_SR other = (DataPoolParams_SR) o;

            cmp =  Flags.CompareTo(other.Flags);
            if (cmp != 0)  return cmp;


            
            return 0;
        }

        /// <summary>
        /// The exact type check keeps a derived instance from equalling a base one even when
        /// CompareTo would return 0.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (this.CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            Int32 hashcode = 0;
            hashcode += Flags.GetHashCode();    
            return hashcode;
        }

        /// <summary>
        /// Flags is printed in decimal, not in the hexadecimal that Serialize uses, so 255 gives
        /// "&lt;Flags=255 &gt;".
        /// </summary>
        public override String ToString()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            
            sb.Append("Flags=");
            sb.Append(Flags.ToString());
            sb.Append(" ");
            sb.Append(">");

            return sb.ToString();
        }

        public override void SetRandom(Random rand)
        {
            // The value comes from the base NextUInt64 helper rather than from Random directly.
            Flags = NextUInt64(rand);


        }



    }
}
