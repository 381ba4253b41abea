/*
 * Holds the status of one data pool: its identifier, its path, an object-state enum and a nested
 * garbage-collection status. Serialize writes these four fields in that fixed order inside one
 * angle-bracket pair and hands the path and the status to their own Serialize methods. Deserialize
 * must read them back in exactly the same order. CompareTo orders instances field by field in that
 * order, and Equals reduces to CompareTo returning zero.
 */
using System;
using System.IO;
using System.Text;
using ValriTro.Serialization;

namespace ValriTro.Serialization
{
	public class DssDataPoolStatus_SR : BaseSerializable
	{
		public ulong DataPoolId { get; protected set; }

		public RepPath_SR DataPoolPath { get; protected set; }

		public ObjectState_SR ObjectState { get; protected set; }

		public DssGarbageCollectionStatus_SR GcStatus { get; protected set; }

		public DssDataPoolStatus_SR()
		{
			this.DataPoolId = 0;
			this.DataPoolPath = new RepPath_SR();
			this.ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
			this.GcStatus = new DssGarbageCollectionStatus_SR();
		}

		public DssDataPoolStatus_SR(ulong dataPoolId, RepPath_SR dataPoolPath, ObjectState_SR objectState, DssGarbageCollectionStatus_SR gcStatus)
		{
			this.DataPoolId = dataPoolId;
			this.DataPoolPath = dataPoolPath;
			this.ObjectState = objectState;
			this.GcStatus = gcStatus;
		}

		public override void Serialize(StreamWriter s)
		{
			s.Write("<");
			s.Write(string.Format("<{0:X}>", this.DataPoolId));
			this.DataPoolPath.Serialize(s);
			// The enum is written as its integer value in hex, so a state whose value is 10 is
			// written <A>.
			s.Write(string.Format("<{0:X}>", (int)this.ObjectState));
			this.GcStatus.Serialize(s);
			s.Write(">");
		}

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
			// Field reads follow the write order exactly: identifier, path, state, then
			// garbage-collection status. Reordering either side breaks the format.
			ulong val1;
			DeserializeUlong(s, '*', out val1);
			this.DataPoolId = val1;
			RepPath_SR val2 = new RepPath_SR();
			val2.Deserialize(s, '*');
			this.DataPoolPath = val2;
			ObjectState_SR val4 = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
			DeserializeEnum(s, '*', out val4);
			this.ObjectState = val4;
			DssGarbageCollectionStatus_SR val3 = new DssGarbageCollectionStatus_SR();
			val3.Deserialize(s, '*');
			this.GcStatus = val3;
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
		/// Fields are compared in declaration order and the first difference decides. Two statuses
		/// with different identifiers are therefore ordered by identifier alone, whatever their
		/// other fields hold.
		/// </summary>
		public override int CompareTo(object o) {
			int ret;
			DssDataPoolStatus_SR toCompare = (DssDataPoolStatus_SR)o;
			ret = this.DataPoolId.CompareTo(toCompare.DataPoolId);
			if(ret != 0)
				return ret;
			ret = this.DataPoolPath.CompareTo(toCompare.DataPoolPath);
			if(ret != 0)
				return ret;
			ret = this.ObjectState.CompareTo(toCompare.ObjectState);
			if(ret != 0)
				return ret;
			ret = this.GcStatus.CompareTo(toCompare.GcStatus);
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

		/// <summary>
		/// Field hashes are summed. Equal instances agree on every field, so they get equal sums as
		/// long as the nested types hash consistently with their own equality.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			hash += this.DataPoolId.GetHashCode();
			hash += this.DataPoolPath.GetHashCode();
			hash += this.ObjectState.GetHashCode();
			hash += this.GcStatus.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<");
			sb.Append("DataPoolId=");
			sb.Append(this.DataPoolId.ToString());
			sb.Append(" ");
			sb.Append("DataPoolPath=");
			sb.Append(this.DataPoolPath.ToString());
			sb.Append(" ");
			sb.Append("ObjectState=");
			sb.Append(this.ObjectState.ToString());
			sb.Append(" ");
			sb.Append("GcStatus=");
			sb.Append(this.GcStatus.ToString());
			sb.Append(" ");
			sb.Append(">");
			return sb.ToString();
		}

		public override void SetRandom(Random rand)
		{
			this.DataPoolId = NextUInt64(rand);
			this.DataPoolPath.SetRandom(rand);
			// The state is cast from a number in 0 to 99, which need not match a named member of
			// the enum.
			this.ObjectState = (ObjectState_SR)rand.Next(0, 100);
			this.GcStatus.SetRandom(rand);
		}
	}
}
