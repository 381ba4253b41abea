/*
 * Carries one unsigned bandwidth limit and converts it to and from the shared bracketed text form:
 * the value in hex inside its own pair, inside the object's outer pair. Comparison, equality and
 * hashing all reduce to that single number.
 */
using System;
using System.IO;
using System.Text;
namespace ValriTro.Serialization
{
	
	/// <summary>
	/// POD declaration:
	/// 
	/// class ModifyBandwidthLimit_SR {
	/// 	uint				BandwidthLimitInLbs;
	/// };
	/// 
	/// </summary>
    public class ModifyBandwidthLimit_SR : BaseSerializable
	{
		public uint BandwidthLimitInLbs { get; protected set; }

        public ModifyBandwidthLimit_SR()
		{
			this.BandwidthLimitInLbs = 0;
		}
		public ModifyBandwidthLimit_SR(System.UInt32 bandwidthLimitInLbs)
		{
			this.BandwidthLimitInLbs = bandwidthLimitInLbs;
		}
		/// <summary>
		/// Example: a limit of 1000 is written as "&lt;&lt;3E8&gt;&gt;", with uppercase hex digits
		/// and no prefix.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			{
				uint val = BandwidthLimitInLbs;
				s.Write(string.Format("<{0:X}>", val));
			}
			s.Write(">");
		}
		
		/// <summary>
		/// Reads one char first: the caller's end char returns false at once. Otherwise it requires
		/// '&lt;', then the value, then '&gt;', and throws FormatException on either bracket
		/// mismatch.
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
				System.UInt32 val = 0;
				bool ret = DeserializeUint(s, '*', out val);
				BandwidthLimitInLbs = val;
			}
			s.Read(tmpc, 0, 1);
			if (tmpc[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Top-level entry: the '*' end char where the object should begin counts as failure and
		/// throws.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Ordering is that of the unsigned value, so 0 sorts first. The cast throws if o is
		/// another type.
		/// </summary>
		public override Int32 CompareTo(Object o)
		{
			int ret;
			ModifyBandwidthLimit_SR val = (ModifyBandwidthLimit_SR)o;
			ret = (BandwidthLimitInLbs).CompareTo(val.BandwidthLimitInLbs);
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
		
		/// <summary>
		/// Equal limits give equal hashes, since the hash is just the value's own.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += BandwidthLimitInLbs.GetHashCode();
			return hash;
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("BandwidthLimitInLbs=");
			sb.Append(BandwidthLimitInLbs.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		public override void SetRandom(Random rand)
		{
			this.BandwidthLimitInLbs = NextUInt32(rand);

		}
	}
}
