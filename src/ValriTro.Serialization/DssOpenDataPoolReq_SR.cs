/*
 * Carries a data-pool id and a RepPath_SR and converts them to and from nested bracketed text.
 * Serialize emits '<', the id as bracketed hex, the path's own text, then '>'. Deserialize reads
 * them back in that order and checks the outer brackets. The two-argument form returns false when
 * an enclosing list's end character comes first. Ordering uses the id before the path, and
 * equality and hashing follow the same two fields.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class DssOpenDataPoolReq_SR : BaseSerializable
    {
        public UInt64 DataPoolId { get; protected set; }
        public RepPath_SR Path { get; protected set; }

        /// <summary>
        /// A fresh empty path stands in for a missing one, so later calls can use Path without
        /// checking for null.
        /// </summary>
        public DssOpenDataPoolReq_SR()
        {
            DataPoolId = 0;
            Path = new RepPath_SR();
        }

        /// <summary>
        /// The path argument is kept as the same object, not a copy.
        /// </summary>
        public DssOpenDataPoolReq_SR( UInt64 dataPoolId, RepPath_SR path)
        {

            DataPoolId = dataPoolId;
            Path = path;
        }

        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            // The id is written in uppercase hex inside its own brackets, so id 255 becomes
            // "<FF>".
            s.Write(String.Format("<{0:X}>", DataPoolId));
            Path.Serialize(s);
            s.Write(">");
        }


        /// <summary>
        /// Reads exactly what Serialize wrote. The outer '&lt;' or the container end is checked
        /// first, then the id, then the path, then the outer '&gt;'.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

            // Meeting the container's end here is a normal stop, not an error, so the caller can
            // end its loop.
            if (c[0] == containerEndChar)
            {
                return false;
            }

            if (c[0] != '<')
            {
                throw new FormatException("class serialization does not start with '<'");
            }

            

            UInt64 _DataPoolId;
            DeserializeUlong(s, '*', out _DataPoolId);
            DataPoolId = _DataPoolId;
            RepPath_SR _Path = new RepPath_SR();
            _Path.Deserialize(s, '*');
            Path = _Path;
            
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// This wraps the two-argument form for top-level use, where an early end character is a
        /// format error.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if ( !Deserialize(s, '*') )
            {
                throw new FormatException("main class deserialization failed");
            }

        }

        /// <summary>
        /// o must be a non-null DssOpenDataPoolReq_SR. The id decides first, and Path only breaks
        /// ties.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            DssOpenDataPoolReq_SR other = (DssOpenDataPoolReq_SR) o;

            cmp =  DataPoolId.CompareTo(other.DataPoolId);
            if (cmp != 0)  return cmp;
            cmp =  Path.CompareTo(other.Path);
            if (cmp != 0)  return cmp;


            
            return 0;
        }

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
            // The sum of the id and path hashes matches Equals, because equal objects share both
            // values.
            Int32 hashcode = 0;
            hashcode += DataPoolId.GetHashCode();    
            hashcode += Path.GetHashCode();    
            return hashcode;
        }

        public override String ToString()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            
            sb.Append("DataPoolId=");
            sb.Append(DataPoolId.ToString());
            sb.Append(" ");
            
            sb.Append("Path=");
            sb.Append(Path.ToString());
            sb.Append(" ");
            sb.Append(">");

            return sb.ToString();
        }

        /// <summary>
        /// Both fields get fresh random content, and Path is reused rather than reallocated.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            DataPoolId = NextUInt64(rand);
            Path.SetRandom(rand);


        }



    }
}
