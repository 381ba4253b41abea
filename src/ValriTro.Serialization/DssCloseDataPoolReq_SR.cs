/*
 * Carries one 64-bit pool identifier as a text message. Serialize writes it as an uppercase
 * hexadecimal field inside an outer pair of angle brackets, and Deserialize reads the same shape
 * back and checks both brackets. CompareTo, Equals and GetHashCode all work on that one
 * identifier.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
	public class DssCloseDataPoolReq_SR : BaseSerializable
	{
		public ulong DataPoolId { get; protected set; }

		public DssCloseDataPoolReq_SR()
		{
			this.DataPoolId = 0;
		}

		public DssCloseDataPoolReq_SR(ulong dataPoolId)
		{
			this.DataPoolId = dataPoolId;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			// The identifier is written in hex, so 255 becomes <FF> and the whole message reads
			// <<FF>>.
			s.Write(string.Format("<{0:X}>", this.DataPoolId));
			s.Write(">");
		}

		/// <summary>
		/// Returning false when the first character is the caller's end character lets a containing
		/// list or dictionary use this method to detect its closing bracket. The top-level overload
		/// passes '*' and turns false into an exception.
		/// </summary>
		public bool Deserialize(StreamReader s, char containerEndChar)
		{
			char[] b = new char[2];
			s.Read(b, 0, 1); 
			if (b[0] == containerEndChar)
			{
				return false;
			}
			if (b[0] != '<') {
				throw new System.FormatException("class serialization does not start with '<'");
			} 
			ulong val1;
			DeserializeUlong(s, '*', out val1);
			this.DataPoolId = val1;
			s.Read(b, 0, 1);
			if (b[0] != '>') {
				throw new System.FormatException("class serialization does not end with '>'");
			}
			return true;
		}

		public override void Deserialize(StreamReader s)
		{
			if (!this.Deserialize(s, '*')) {
				throw new System.FormatException("main class deserialization failed");
			}
		}
			
		/// <summary>
		/// Only the identifier is compared, so two requests with equal identifiers are Equal and
		/// hash alike.
		/// </summary>
		public override int CompareTo(object o) {
			int ret;
			DssCloseDataPoolReq_SR toCompare = (DssCloseDataPoolReq_SR)o;
			ret = this.DataPoolId.CompareTo(toCompare.DataPoolId);
			if(ret != 0)
				return ret;
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			} 
			else return this.CompareTo(obj) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			hash += this.DataPoolId.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("DataPoolId=");
			sb.Append(this.DataPoolId.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			this.DataPoolId = NextUInt64(rand);
		}
	}
}
