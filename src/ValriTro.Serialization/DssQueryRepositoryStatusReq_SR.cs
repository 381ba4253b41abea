using System;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class DssQueryRepositoryStatusReq_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public ulong RepositoryId { get; protected set; }
		public DssQueryRepositoryStatusReq_SR()
		{
			// set default values for all members
			RepositoryId = 0;
		}
		/// <summary>
		/// The id is written as uppercase hexadecimal with no prefix, so 255 travels as
		/// "&lt;FF&gt;".
		/// </summary>
		public DssQueryRepositoryStatusReq_SR(ulong repositoryId)
		{
			// set values for all members
			RepositoryId = repositoryId;
		}
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize RepositoryId
			s.Write(String.Format("<{0:X}>", RepositoryId));
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// Same framing as the other messages: '&lt;', the single id field, then '&gt;'; the
		/// container end mark ends a list instead of being an error.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] one = new char[2];
			s.Read(one, 0, 1);
			if (one[0] == containerEndChar)
			{
				return false;
			}
			if (one[0] != '<')
			{
				throw new System.FormatException("class serialization does not start with '<'");
			}

			// Deserialize RepositoryId
			ulong var_RepositoryId;
			DeserializeUlong(s, '*', out var_RepositoryId);
			RepositoryId = var_RepositoryId;
			s.Read(one, 0, 1);
			if (one[0] != '>')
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
		/// <summary>
		/// Only the id takes part in ordering and equality.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			DssQueryRepositoryStatusReq_SR p = (DssQueryRepositoryStatusReq_SR)o;
			// compare RepositoryId
			retVal = this.RepositoryId.CompareTo(p.RepositoryId);
			if (retVal != 0)
				return retVal;
			return 0;
		}
		public override bool Equals(Object obj)
		{
			// If parameter is null return false.
			if (Object.ReferenceEquals(obj, null))
			{
				return false;
			}

			// If parameter cannot be cast to DssQueryRepositoryStatusReq_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		public override int GetHashCode()
		{
			Int32 retVal = 0;
			// Add RepositoryId hash
			retVal += this.RepositoryId.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("RepositoryId=");
			retVal.Append(this.RepositoryId);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		/// <summary>
		/// The id is drawn over the full unsigned 64-bit range.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.RepositoryId = NextUInt64(rand);
		}
	}
};
