/*
 * Holds a mirror's settings, three flags, a priority and two unsigned numbers, and converts them
 * to and from the shared bracketed text form. There is one '<'…'>' pair per field, in hex, inside
 * an outer pair. MirrorInfoV2_SR embeds this block in its own stream, so Serialize and Deserialize
 * must keep the same field order and count. CompareTo gives a field-by-field order that Equals
 * relies on, and SetRandom assigns every field from a Random.
 */
using System;
using System.IO;
using System.Text;
namespace ValriTro.Serialization
{
	
	/// <summary>
	/// POD declaration:
	/// 
	/// class MirrorSettingsV2_SR {
	/// 	bool				IsUseCompression;
	/// 	bool				IsSwap;
	/// 	ENUM				Priority;
	/// 	bool				IsMd5Enabled;
	/// 	uint				LogBacklogInMinutes;
	/// 	uint				AdditionalFlags;
	/// };
	/// 
	/// </summary>
    public class MirrorSettingsV2_SR : BaseSerializable
	{
		public bool IsUseCompression { get; protected set; }
		public bool IsSwap { get; protected set; }
		public ProtectionGroupPriority_SR Priority { get; protected set; }
		public bool IsMd5Enabled { get; protected set; }
		public uint LogBacklogInMinutes { get; protected set; }
		public uint AdditionalFlags { get; protected set; }

        public MirrorSettingsV2_SR()
		{
			this.IsUseCompression = false;
			this.IsSwap = false;
			this.Priority = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
			this.IsMd5Enabled = false;
			this.LogBacklogInMinutes = 0;
			this.AdditionalFlags = 0;
		}
		public MirrorSettingsV2_SR(System.Boolean isUseCompression, System.Boolean isSwap, ProtectionGroupPriority_SR priority, System.Boolean isMd5Enabled, System.UInt32 logBacklogInMinutes, System.UInt32 additionalFlags)
		{
			this.IsUseCompression = isUseCompression;
			this.IsSwap = isSwap;
			this.Priority = priority;
			this.IsMd5Enabled = isMd5Enabled;
			this.LogBacklogInMinutes = logBacklogInMinutes;
			this.AdditionalFlags = additionalFlags;
		}
		/// <summary>
		/// Always writes exactly six inner pairs. Example: compression on, swap off, a priority
		/// whose integer value is 2, MD5 off, backlog 30 and flags 0 give
		/// "&lt;&lt;1&gt;&lt;0&gt;&lt;2&gt;&lt;0&gt;&lt;1E&gt;&lt;0&gt;&gt;".
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			{
				int val = IsUseCompression ? 1 : 0;
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				int val = IsSwap ? 1 : 0;
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				// The enum goes out as its underlying integer in hex, so renumbering
				// ProtectionGroupPriority_SR changes what existing text means.
				int val = (int)(Priority);
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				int val = IsMd5Enabled ? 1 : 0;
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				uint val = LogBacklogInMinutes;
				s.Write(string.Format("<{0:X}>", val));
			}
			{
				uint val = AdditionalFlags;
				s.Write(string.Format("<{0:X}>", val));
			}
			s.Write(">");
		}
		
		/// <summary>
		/// Same leading-char rules as the other types: the caller's end char yields false, '&lt;'
		/// starts the object, and anything else throws. Fields are then read in the exact order
		/// Serialize wrote them.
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
				System.Boolean val = false;
				bool ret = DeserializeBool(s, '*', out val);
				IsUseCompression = val;
			}
			{
				System.Boolean val = false;
				bool ret = DeserializeBool(s, '*', out val);
				IsSwap = val;
			}
			{
				ProtectionGroupPriority_SR val = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
				bool ret = DeserializeEnum<ProtectionGroupPriority_SR>(s, '*', out val);
				Priority = val;
			}
			{
				System.Boolean val = false;
				bool ret = DeserializeBool(s, '*', out val);
				IsMd5Enabled = val;
			}
			{
				System.UInt32 val = 0;
				bool ret = DeserializeUint(s, '*', out val);
				LogBacklogInMinutes = val;
			}
			{
				System.UInt32 val = 0;
				bool ret = DeserializeUint(s, '*', out val);
				AdditionalFlags = val;
			}
			// Exactly one '>' must follow the sixth field; any other char throws FormatException.
			s.Read(tmpc, 0, 1);
			if (tmpc[0] != '>') {
				throw new FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		
		/// <summary>
		/// Top-level entry: an end char '*' in place of the opening '&lt;' is reported as a failed
		/// deserialization.
		/// </summary>
		public override void Deserialize(StreamReader s)
		{
			if (!Deserialize(s, '*'))
			{
				throw new FormatException("main class deserialization failed");
			}
		}
		
		/// <summary>
		/// Compares in declaration order. For the bools false sorts before true, and Priority
		/// compares by its underlying integer value.
		/// </summary>
		public override Int32 CompareTo(Object o)
		{
			int ret;
			MirrorSettingsV2_SR val = (MirrorSettingsV2_SR)o;
			ret = (IsUseCompression).CompareTo(val.IsUseCompression);
			if (ret != 0) return ret;
			ret = (IsSwap).CompareTo(val.IsSwap);
			if (ret != 0) return ret;
			ret = (Priority).CompareTo(val.Priority);
			if (ret != 0) return ret;
			ret = (IsMd5Enabled).CompareTo(val.IsMd5Enabled);
			if (ret != 0) return ret;
			ret = (LogBacklogInMinutes).CompareTo(val.LogBacklogInMinutes);
			if (ret != 0) return ret;
			ret = (AdditionalFlags).CompareTo(val.AdditionalFlags);
			if (ret != 0) return ret;
			return 0;
		}
		/// <summary>
		/// Equality is defined through CompareTo, so it follows exactly the same six fields.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return this.CompareTo(obj) == 0;
		}
		
		/// <summary>
		/// Summing ignores field order: IsSwap true with IsMd5Enabled false hashes the same as the
		/// reverse. That is allowed, since only equal objects must hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += IsUseCompression.GetHashCode();
			hash += IsSwap.GetHashCode();
			hash += Priority.GetHashCode();
			hash += IsMd5Enabled.GetHashCode();
			hash += LogBacklogInMinutes.GetHashCode();
			hash += AdditionalFlags.GetHashCode();
			return hash;
		}
		
		/// <summary>
		/// Numbers print in decimal here, and Priority prints as its enum name, or as a number when
		/// the value names no member.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("IsUseCompression=");
			sb.Append(IsUseCompression.ToString());
			sb.Append(" ");
			sb.Append("IsSwap=");
			sb.Append(IsSwap.ToString());
			sb.Append(" ");
			sb.Append("Priority=");
			sb.Append(Priority.ToString());
			sb.Append(" ");
			sb.Append("IsMd5Enabled=");
			sb.Append(IsMd5Enabled.ToString());
			sb.Append(" ");
			sb.Append("LogBacklogInMinutes=");
			sb.Append(LogBacklogInMinutes.ToString());
			sb.Append(" ");
			sb.Append("AdditionalFlags=");
			sb.Append(AdditionalFlags.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}
		/// <summary>
		/// Priority takes any integer from 0 to 99 cast to the enum, without checking that it names
		/// a member; the two uints come from the base class's NextUInt32.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.IsUseCompression = ((byte) rand.Next(0, 1) != 0);

			this.IsSwap = ((byte) rand.Next(0, 1) != 0);

			this.Priority = (ProtectionGroupPriority_SR) rand.Next(0, 100);

			this.IsMd5Enabled = ((byte) rand.Next(0, 1) != 0);

			this.LogBacklogInMinutes = NextUInt32(rand);

			this.AdditionalFlags = NextUInt32(rand);

		}
	}
}
