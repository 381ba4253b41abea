/*
 * Carries one repository's id, object state, connection state and a nested statistics object, and
 * turns them to and from a bracketed text form. Serialize writes each field inside its own angle
 * brackets in a fixed order, and Deserialize reads them back in that same order. The nested
 * statistics object writes and reads its own part through its own Serialize and Deserialize.
 * CompareTo orders the objects field by field, and Equals and GetHashCode build on the same
 * fields.
 */
using System;
using System.Text;
using System.IO;
namespace ValriTro.Serialization
{
	//IDL message
	public class DssRepositoryStatus_SR : ValriTro.Serialization.BaseSerializable
	{
		//IDL member
		public ulong RepositoryId { get; protected set; }
		//IDL member
		public ObjectState_SR RepositoryState { get; protected set; }
		//IDL member
		public RepositoryConnectionStatus_SR ConnectionStatus { get; protected set; }
		//IDL member
		public DssRepositoryStatistics_SR Statistics { get; protected set; }
		/// <summary>
		/// The defaults give Deserialize a ready object to fill, and creating Statistics here lets
		/// Serialize, CompareTo and GetHashCode call into it at once.
		/// </summary>
		public DssRepositoryStatus_SR()
		{
			// set default values for all members
			RepositoryId = 0;
			RepositoryState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
			ConnectionStatus = RepositoryConnectionStatus_SR.REPOSITORY__CONNECTED;
			Statistics = new DssRepositoryStatistics_SR();
		}
		public DssRepositoryStatus_SR(ulong repositoryId, ObjectState_SR repositoryState, RepositoryConnectionStatus_SR connectionStatus, DssRepositoryStatistics_SR statistics)
		{
			// set values for all members
			RepositoryId = repositoryId;
			RepositoryState = repositoryState;
			ConnectionStatus = connectionStatus;
			Statistics = statistics;
		}
		/// <summary>
		/// With RepositoryId 255, RepositoryState 1 and ConnectionStatus 0 this writes
		/// &lt;&lt;FF&gt;&lt;1&gt;&lt;0&gt;, then the statistics text, then a final &gt;. Numbers
		/// are upper-case hex with no prefix, and enums are written as their int value.
		/// </summary>
		public override void Serialize(StreamWriter s)
		{
			// Write beginning of this class serialization
			s.Write("<");
			// Serialize RepositoryId
			s.Write(String.Format("<{0:X}>", RepositoryId));
			// Serialize RepositoryState
			s.Write(string.Format("<{0:X}>", (int)RepositoryState));
			// Serialize ConnectionStatus
			s.Write(string.Format("<{0:X}>", (int)ConnectionStatus));
			// Serialize Statistics
			Statistics.Serialize(s);
			// Write end of this class serialization
			s.Write(">");
		}
		/// <summary>
		/// If the first character is containerEndChar, this returns false without reading further,
		/// which lets a list reader stop at its closing ]. Otherwise the fields must follow in
		/// Serialize's order and end with &gt;, or a FormatException is thrown.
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

			// Deserialize RepositoryState
			ObjectState_SR var_RepositoryState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
			// Enums are read by number, matching the (int) cast in Serialize, so renumbering enum
			// members changes what existing text means.
			DeserializeEnum<ObjectState_SR>(s, '*', out var_RepositoryState);
			RepositoryState = var_RepositoryState;

			// Deserialize ConnectionStatus
			RepositoryConnectionStatus_SR var_ConnectionStatus = RepositoryConnectionStatus_SR.REPOSITORY__CONNECTED;
			DeserializeEnum<RepositoryConnectionStatus_SR>(s, '*', out var_ConnectionStatus);
			ConnectionStatus = var_ConnectionStatus;

			// Deserialize Statistics
			DssRepositoryStatistics_SR var_Statistics = new DssRepositoryStatistics_SR();
			var_Statistics.Deserialize(s, '*');
			Statistics = var_Statistics;
			s.Read(one, 0, 1);
			if (one[0] != '>')
			{
				throw new System.FormatException("class serialization does not end with '>'");
			}
			return true;
		}
		public override void Deserialize(StreamReader s)
		{
			// The end character passed is '*', so only a leading * makes the inner call return
			// false, and that case is reported as a failure here.
			if (!Deserialize(s, '*'))
			{
				throw new System.FormatException("main class deserialization failed");
			}
		}
		/// <summary>
		/// Orders by RepositoryId first and looks at later fields only on a tie, so ids 3 and 5
		/// give a negative result whatever the states are. Enums compare by their underlying value.
		/// </summary>
		public override int CompareTo(Object o)
		{
			int retVal;

			DssRepositoryStatus_SR p = (DssRepositoryStatus_SR)o;
			// compare RepositoryId
			retVal = this.RepositoryId.CompareTo(p.RepositoryId);
			if (retVal != 0)
				return retVal;
			// compare RepositoryState
			retVal = this.RepositoryState.CompareTo(p.RepositoryState);
			if (retVal != 0)
				return retVal;
			// compare ConnectionStatus
			retVal = this.ConnectionStatus.CompareTo(p.ConnectionStatus);
			if (retVal != 0)
				return retVal;
			// compare Statistics
			retVal = this.Statistics.CompareTo(p.Statistics);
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

			// If parameter cannot be cast to DssRepositoryStatus_SR return false.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// Return true if the fields match:
			return this.CompareTo(obj) == 0;
		}
		/// <summary>
		/// Sums the four field hashes, so objects that are equal under CompareTo get the same sum.
		/// The sum does not record which field each hash came from.
		/// </summary>
		public override int GetHashCode()
		{
			Int32 retVal = 0;
			// Add RepositoryId hash
			retVal += this.RepositoryId.GetHashCode();

			// Add RepositoryState hash
			retVal += this.RepositoryState.GetHashCode();

			// Add ConnectionStatus hash
			retVal += this.ConnectionStatus.GetHashCode();

			// Add Statistics hash
			retVal += this.Statistics.GetHashCode();
			return retVal;
		}
		public override String ToString()
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("<");
			retVal.Append("RepositoryId=");
			retVal.Append(this.RepositoryId);
			retVal.Append(" ");
			retVal.Append("RepositoryState=");
			retVal.Append(this.RepositoryState);
			retVal.Append(" ");
			retVal.Append("ConnectionStatus=");
			retVal.Append(this.ConnectionStatus);
			retVal.Append(" ");
			retVal.Append("Statistics=");
			retVal.Append(this.Statistics);
			retVal.Append(" ");
			retVal.Append(">");
			return retVal.ToString();
		}
		/// <summary>
		/// Each enum field gets any int from 0 to 99, cast directly, so the value need not be a
		/// named member. Statistics is randomised in place, not replaced.
		/// </summary>
		public override void SetRandom(Random rand)
		{
			this.RepositoryId = NextUInt64(rand);
			this.RepositoryState = (ObjectState_SR)rand.Next(0, 100);
			this.ConnectionStatus = (RepositoryConnectionStatus_SR)rand.Next(0, 100);
			this.Statistics.SetRandom(rand);
		}
	}
};
