using System;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class DssQueryRepositoryStatusRsp_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public DssRepositoryStatus_SR Status { get; protected set; }
		//IDL member
		public RcWithInnerError_SR Res { get; protected set; }
		/// <summary>
		/// Both nested members start as default instances, so a new response can be serialized or
		/// compared without setting anything.
		/// </summary>
		public DssQueryRepositoryStatusRsp_SR()
		{
			// set default values for all members
			Status = new DssRepositoryStatus_SR();
			Res = new RcWithInnerError_SR();
		}
		public DssQueryRepositoryStatusRsp_SR(DssRepositoryStatus_SR status, RcWithInnerError_SR res)
		{
			// set values for all members
			Status = status;
			Res = res;
		}
		/// <summary>
		/// Status is written before Res, and Deserialize must read them in that same order.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize Status
			Status.Serialize(s);
			// Serialize Res
			Res.Serialize(s);
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// Each nested member is read with '*' as its end mark, so a missing member throws instead
		/// of being skipped.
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

			// Deserialize Status
			DssRepositoryStatus_SR var_Status = new DssRepositoryStatus_SR();
			var_Status.Deserialize(s, '*');
			Status = var_Status;

			// Deserialize Res
			RcWithInnerError_SR var_Res = new RcWithInnerError_SR();
			var_Res.Deserialize(s, '*');
			Res = var_Res;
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
		/// Status decides the order first; Res is compared only when the statuses are equal.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			DssQueryRepositoryStatusRsp_SR p = (DssQueryRepositoryStatusRsp_SR)o;
			// compare Status
			retVal = this.Status.CompareTo(p.Status);
			if (retVal != 0)
				return retVal;
			// compare Res
			retVal = this.Res.CompareTo(p.Res);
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

			// If parameter cannot be cast to DssQueryRepositoryStatusRsp_SR return false.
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
			// Add Status hash
			retVal += this.Status.GetHashCode();

			// Add Res hash
			retVal += this.Res.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("Status=");
			retVal.Append(this.Status);
			retVal.Append(" ");
			retVal.Append("Res=");
			retVal.Append(this.Res);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		/// <summary>
		/// Fills the existing nested objects in place instead of replacing them.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.Status.SetRandom(rand);
			this.Res.SetRandom(rand);
		}
	}
};
