namespace ValriTro.Serialization
{

using System;
using System.IO;
using System.Text;

public class PorterStatus_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }
	public ObjectState_SR ObjectState { get; protected set; }
	public ulong OffsetBytes { get; protected set; }
	public ulong TotalBytes { get; protected set; }
	public ulong ProcessedBytes { get; protected set; }
	public ulong PorterBlocksRetries { get; protected set; }

	public PorterStatus_SR() {
		this.PorterId = 0;
		this.ObjectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
		this.OffsetBytes = 0;
		this.TotalBytes = 0;
		this.ProcessedBytes = 0;
		this.PorterBlocksRetries = 0;
	}

	public PorterStatus_SR(ulong porterId, ObjectState_SR objectState, ulong offsetBytes, ulong totalBytes, ulong processedBytes, ulong porterBlocksRetries) {
		this.PorterId = porterId;
		this.ObjectState = objectState;
		this.OffsetBytes = offsetBytes;
		this.TotalBytes = totalBytes;
		this.ProcessedBytes = processedBytes;
		this.PorterBlocksRetries = porterBlocksRetries;
	}

	public override void Serialize(StreamWriter s) {
		s.Write("<");
		// 1. serialize 'porterId' of type 'ulong'
		s.Write(String.Format("<{0:X}>", PorterId));
		// 2. serialize 'objectState' of type 'ObjectState_SR'
		s.Write(String.Format("<{0:X}>", (int)ObjectState));
		// 3. serialize 'offsetBytes' of type 'ulong'
		s.Write(String.Format("<{0:X}>", OffsetBytes));
		// 4. serialize 'totalBytes' of type 'ulong'
		s.Write(String.Format("<{0:X}>", TotalBytes));
		// 5. serialize 'processedBytes' of type 'ulong'
		s.Write(String.Format("<{0:X}>", ProcessedBytes));
		// 6. serialize 'porterBlocksRetries' of type 'ulong'
		s.Write(String.Format("<{0:X}>", PorterBlocksRetries));
		s.Write(">");
	}

public bool Deserialize(StreamReader s, char containerEndChar) {
	char[] buffer = new char[2];
	s.Read(buffer, 0, 1);
	if (buffer[0] == containerEndChar) return false;
	if (buffer[0] != '<') throw new System.FormatException("class serialization does not start with '<'");
	// 1. deserialize 'porterId' of type 'ulong'
	ulong porterId = 0;
	DeserializeUlong(s, '*', out porterId);
	this.PorterId = porterId;
	// 2. deserialize 'objectState' of type 'ObjectState_SR'
	ObjectState_SR objectState = ObjectState_SR.OBJECT_STATE__NOT_EXIST;
	DeserializeEnum(s, '*', out objectState);
	this.ObjectState = objectState;
	// 3. deserialize 'offsetBytes' of type 'ulong'
	ulong offsetBytes = 0;
	DeserializeUlong(s, '*', out offsetBytes);
	this.OffsetBytes = offsetBytes;
	// 4. deserialize 'totalBytes' of type 'ulong'
	ulong totalBytes = 0;
	DeserializeUlong(s, '*', out totalBytes);
	this.TotalBytes = totalBytes;
	// 5. deserialize 'processedBytes' of type 'ulong'
	ulong processedBytes = 0;
	DeserializeUlong(s, '*', out processedBytes);
	this.ProcessedBytes = processedBytes;
	// 6. deserialize 'porterBlocksRetries' of type 'ulong'
	ulong porterBlocksRetries = 0;
	DeserializeUlong(s, '*', out porterBlocksRetries);
	this.PorterBlocksRetries = porterBlocksRetries;
	s.Read(buffer, 0, 1);
	if (buffer[0] != '>') throw new System.FormatException("class serialization does not end with '>'");
	return true;
}
	public override void Deserialize(StreamReader s) {
		if (!Deserialize(s, '*')) throw new System.FormatException("main class deserialization failed");
	}

	public override int CompareTo(object o)
	{
		int result;
		PorterStatus_SR other = (PorterStatus_SR)o;
		// 1. compare 'porterId' of type 'ulong'
		result = this.PorterId.CompareTo(other.PorterId);
		if (result != 0) return result;
		// 2. compare 'objectState' of type 'ObjectState_SR'
		result = this.ObjectState.CompareTo(other.ObjectState);
		if (result != 0) return result;
		// 3. compare 'offsetBytes' of type 'ulong'
		result = this.OffsetBytes.CompareTo(other.OffsetBytes);
		if (result != 0) return result;
		// 4. compare 'totalBytes' of type 'ulong'
		result = this.TotalBytes.CompareTo(other.TotalBytes);
		if (result != 0) return result;
		// 5. compare 'processedBytes' of type 'ulong'
		result = this.ProcessedBytes.CompareTo(other.ProcessedBytes);
		if (result != 0) return result;
		// 6. compare 'porterBlocksRetries' of type 'ulong'
		result = this.PorterBlocksRetries.CompareTo(other.PorterBlocksRetries);
		if (result != 0) return result;
	    return 0;
	}

	public override bool Equals(object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		return CompareTo(obj) == 0;
	}

	public override int GetHashCode()
	{
		int hashCode = 0;
		hashCode += this.PorterId.GetHashCode();
		hashCode += this.ObjectState.GetHashCode();
		hashCode += this.OffsetBytes.GetHashCode();
		hashCode += this.TotalBytes.GetHashCode();
		hashCode += this.ProcessedBytes.GetHashCode();
		hashCode += this.PorterBlocksRetries.GetHashCode();
		return hashCode;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		// 1. to string for 'porterId' of type 'ulong'
		sb.Append("PorterId="); sb.Append(this.PorterId.ToString()); sb.Append(" ");
		// 2. to string for 'objectState' of type 'ObjectState_SR'
		sb.Append("ObjectState="); sb.Append(this.ObjectState.ToString()); sb.Append(" ");
		// 3. to string for 'offsetBytes' of type 'ulong'
		sb.Append("OffsetBytes="); sb.Append(this.OffsetBytes.ToString()); sb.Append(" ");
		// 4. to string for 'totalBytes' of type 'ulong'
		sb.Append("TotalBytes="); sb.Append(this.TotalBytes.ToString()); sb.Append(" ");
		// 5. to string for 'processedBytes' of type 'ulong'
		sb.Append("ProcessedBytes="); sb.Append(this.ProcessedBytes.ToString()); sb.Append(" ");
		// 6. to string for 'porterBlocksRetries' of type 'ulong'
		sb.Append("PorterBlocksRetries="); sb.Append(this.PorterBlocksRetries.ToString()); sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

		public override void SetRandom(System.Random rand)
		{
			// 1. create random value for 'porterId' of type 'ulong'
			this.PorterId = NextUInt64(rand);
			// 2. create random value for 'objectState' of type 'ObjectState_SR'
			this.ObjectState = (ObjectState_SR)rand.Next(0, 100);
			// 3. create random value for 'offsetBytes' of type 'ulong'
			this.OffsetBytes = NextUInt64(rand);
			// 4. create random value for 'totalBytes' of type 'ulong'
			this.TotalBytes = NextUInt64(rand);
			// 5. create random value for 'processedBytes' of type 'ulong'
			this.ProcessedBytes = NextUInt64(rand);
			// 6. create random value for 'porterBlocksRetries' of type 'ulong'
			this.PorterBlocksRetries = NextUInt64(rand);
		}
	};
	
}
