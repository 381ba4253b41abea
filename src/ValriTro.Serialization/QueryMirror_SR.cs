/*
 * Wraps a single 64-bit mirror identifier and converts it to and from the shared bracketed text
 * form: the hex value in its own pair inside the object's outer pair. It orders, compares and
 * hashes purely by that identifier, and SetRandom draws it from the base class's NextUInt64.
 */
using System;
using System.IO;
using System.Text;
namespace ValriTro.Serialization
{
	
	/// <summary>
	/// POD declaration:
	/// 
	/// class QueryMirror_SR {
	/// 	ulong				MirrorIdentifier;
	/// };
	/// 
	/// </summary>
    public class QueryMirror_SR : BaseSerializable
	{
		public ulong MirrorIdentifier { get; protected set; }

        public QueryMirror_SR()
		{
			this.MirrorIdentifier = 0;
		}
		public QueryMirror_SR(System.UInt64 mirrorIdentifier)
		{
			this.MirrorIdentifier = mirrorIdentifier;
		}
		/// <summary>
		/// Example: identifier 4096 becomes "&lt;&lt;1000&gt;&gt;". The digits are hex with no
		/// prefix, so the text cannot be read back as decimal.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			{
				ulong val = MirrorIdentifier;
				s.Write(string.Format("<{0:X}>", val));
			}
			s.Write(">");
		}
		
		/// <summary>
		/// The caller's end char in place of '&lt;' means no object and returns false. Any other
		/// wrong leading or trailing char throws FormatException.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] tmpc = new char[2];
			s.Read(tmpc, 0, 1);
			
			if (tmpc[0] == containerEndChar)
			{
				return false;
			}
			
			if (tmpc[0] != '<') {
				throw new FormatException("class serialization does not start with '<'");
			}
			
			{
				System.UInt64 val = 0;
				bool ret = DeserializeUlong(s, '*', out val);
				MirrorIdentifier = val;
			}
			s.Read(tmpc, 0, 1);
			if (tmpc[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Top-level entry: reaching the '*' end char instead of an object throws rather than
		/// returning.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Ordering is that of the unsigned identifier; a non-QueryMirror_SR argument makes the
		/// cast throw.
		/// </summary>
		public override Int32 CompareTo(Object o)
		{
			int ret;
			QueryMirror_SR val = (QueryMirror_SR)o;
			ret = (MirrorIdentifier).CompareTo(val.MirrorIdentifier);
			if (ret != 0) return ret;
			return 0;
		}
		public override bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return this.CompareTo(obj) == 0;
		}
		
		public override int GetHashCode()
		{
			int hash = 0;
			hash += MirrorIdentifier.GetHashCode();
			return hash;
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("MirrorIdentifier=");
			sb.Append(MirrorIdentifier.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			this.MirrorIdentifier = NextUInt64(rand);

		}
	}
}
