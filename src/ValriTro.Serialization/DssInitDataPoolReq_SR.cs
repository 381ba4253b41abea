/*
 * Carries a data-pool id, a DataPoolParams_SR and a RepPath_SR, and converts them to and from
 * bracketed text. Serialize writes '<', the id as bracketed hex, then the nested parameters and
 * path through their own Serialize, then '>'. For example, id 10 with flags 3 begins "<<A><<3>>",
 * followed by the path text and a final '>'. Deserialize reads the fields in the same order and
 * hands each nested object the stream at its position. CompareTo, Equals and GetHashCode all use
 * the three fields, with the id compared first.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
    public class DssInitDataPoolReq_SR : BaseSerializable
    {
        public UInt64 DataPoolId { get; protected set; }
        public DataPoolParams_SR DataPoolParams { get; protected set; }
        public RepPath_SR Path { get; protected set; }

        /// <summary>
        /// Both nested objects are created here, which keeps serialization, comparison and hashing
        /// free of null checks for instances made this way.
        /// </summary>
        public DssInitDataPoolReq_SR()
        {
            DataPoolId = 0;
            DataPoolParams = new DataPoolParams_SR();
            Path = new RepPath_SR();
        }

        /// <summary>
        /// The nested objects passed in are stored by reference, not copied.
        /// </summary>
        public DssInitDataPoolReq_SR( UInt64 dataPoolId, DataPoolParams_SR dataPoolParams, RepPath_SR path)
        {

            DataPoolId = dataPoolId;
            DataPoolParams = dataPoolParams;
            Path = path;
        }

        /// <summary>
        /// Field order here is the wire order, so a change must be mirrored in Deserialize or the
        /// reader will parse one field as another.
        /// </summary>
        public override void Serialize(StreamWriter s)
        {
            s.Write("<");
            
            s.Write(String.Format("<{0:X}>", DataPoolId));
            DataPoolParams.Serialize(s);
            Path.Serialize(s);
            s.Write(">");
        }


        /// <summary>
        /// A false result means the enclosing container's end character came first. Every other
        /// unexpected opening character throws.
        /// </summary>
        public bool Deserialize(StreamReader s, char containerEndChar)
        {
            char[] c = new char[2];
            s.Read(c, 0, 1);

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
            // Each nested object reads its own brackets, so after this call the stream sits just
            // past the parameters' closing '>'.
            DataPoolParams_SR _DataPoolParams = new DataPoolParams_SR();
            _DataPoolParams.Deserialize(s, '*');
            DataPoolParams = _DataPoolParams;
            RepPath_SR _Path = new RepPath_SR();
            _Path.Deserialize(s, '*');
            Path = _Path;
            
            // The outer closing '>' must follow the path directly, because any trailing field
            // would make this check fail.
            s.Read(c, 0, 1);
            if (c[0] != '>')
            {
                throw new FormatException("class serialization does not end with '>'");
            }

            return true;
        }

        /// <summary>
        /// At top level there is no container to end, so false is turned into a FormatException.
        /// </summary>
        public override void Deserialize(StreamReader s)
        {
            if ( !Deserialize(s, '*') )
            {
                throw new FormatException("main class deserialization failed");
            }

        }

        /// <summary>
        /// Comparison runs in field order. The first difference among id, parameters and path
        /// decides the result, and 0 is returned only if all three match.
        /// </summary>
        public override int CompareTo(Object o)
        {
            Int32 cmp;
            DssInitDataPoolReq_SR other = (DssInitDataPoolReq_SR) o;

            cmp =  DataPoolId.CompareTo(other.DataPoolId);
            if (cmp != 0)  return cmp;
            cmp =  DataPoolParams.CompareTo(other.DataPoolParams);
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
            // Each field's hash is added, so equal objects, which match in every field, get equal
            // hashes.
            Int32 hashcode = 0;
            hashcode += DataPoolId.GetHashCode();    
            hashcode += DataPoolParams.GetHashCode();    
            hashcode += Path.GetHashCode();    
            return hashcode;
        }

        /// <summary>
        /// The text shows the id in decimal and the nested objects through their ToString. It is
        /// not the format that Deserialize reads.
        /// </summary>
        public override String ToString()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("<");
            
            sb.Append("DataPoolId=");
            sb.Append(DataPoolId.ToString());
            sb.Append(" ");
            
            sb.Append("DataPoolParams=");
            sb.Append(DataPoolParams.ToString());
            sb.Append(" ");
            
            sb.Append("Path=");
            sb.Append(Path.ToString());
            sb.Append(" ");
            sb.Append(">");

            return sb.ToString();
        }

        /// <summary>
        /// The nested objects are randomized in place, so this instance keeps the same parameter
        /// and path objects.
        /// </summary>
        public override void SetRandom(Random rand)
        {
            DataPoolId = NextUInt64(rand);
            DataPoolParams.SetRandom(rand);
            Path.SetRandom(rand);


        }



    }
}
