/*
 * Holds the parameters of one porter action: a type, offsets and sizes, a priority and two flags.
 * Serialize writes each member as a '<hex>' element inside an outer '<' ... '>', with enums as
 * their int value and bools as 1 or 0. Deserialize reads the seven elements back in the same
 * order, so adding or moving a member means changing both methods. CompareTo orders by the members
 * in declaration order, and Equals and GetHashCode build on the same members. SetRandom gives each
 * member a random value.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class PorterActionParams_SR : BaseSerializable
{
	public PorterActionParamsType_SR Type { get; protected set; }
	public ulong VolumeOffsetStart { get; protected set; }
	public ProtectionGroupPriority_SR Priority { get; protected set; }
	public bool IsNew { get; protected set; }
	public ulong Size { get; protected set; }
	public ulong DebugLtCheckpointI { get; protected set; }
	public bool UseBitmap { get; protected set; }

	public PorterActionParams_SR()
	{
		// The default keeps Type at the marked invalid value and Priority at its low value, with
		// all numbers zero and both flags false.
		Type = PorterActionParamsType_SR.DSS_PORTER_ACTION_PARAMS_TYPE_FIRST_INVALID; // invalid value
		VolumeOffsetStart = 0;
		Priority = ProtectionGroupPriority_SR.PG_PRIORITY__LOW;
		IsNew = false;
		Size = 0;
		DebugLtCheckpointI = 0;
		UseBitmap = false;
	}

	public PorterActionParams_SR(PorterActionParamsType_SR type, ulong volumeOffsetStart, ProtectionGroupPriority_SR priority, bool isNew, ulong size, ulong debugLtCheckpointI, bool useBitmap)
	{
		Type = type;
		VolumeOffsetStart = volumeOffsetStart;
		Priority = priority;
		IsNew = isNew;
		Size = size;
		DebugLtCheckpointI = debugLtCheckpointI;
		UseBitmap = useBitmap;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// Enums are written through their int value. For example, value 2 is written "<2>", and a
		// negative value such as -1 would be written "<FFFFFFFF>".
		s.Write(string.Format("<{0:X}>", (int)Type));
		s.Write(string.Format("<{0:X}>", VolumeOffsetStart));
		s.Write(string.Format("<{0:X}>", (int)Priority));
		// Bools go out as 1 or 0. For example, Type 2, offset 4096, priority 1, IsNew true, Size
		// 512, checkpoint 0 and no bitmap serialize as "<<2><1000><1><1><200><0><0>>".
		s.Write(string.Format("<{0:X}>", IsNew ? 1 : 0));
		s.Write(string.Format("<{0:X}>", Size));
		s.Write(string.Format("<{0:X}>", DebugLtCheckpointI));
		s.Write(string.Format("<{0:X}>", UseBitmap ? 1 : 0));
		s.Write(">"); // end of container for the class members.
    }
    
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
		char[] charBuf = new char[2];
    	
    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		// Each read must match the position of the corresponding element in Serialize. Members are
		// overwritten as they are read, so a failure midway leaves a partly updated object.
		PorterActionParamsType_SR value_Type;
		DeserializeEnum<PorterActionParamsType_SR>(s, '*', out value_Type);
		Type = value_Type;
		ulong value_VolumeOffsetStart;
		DeserializeUlong(s, '*', out value_VolumeOffsetStart);
		VolumeOffsetStart = value_VolumeOffsetStart;
		ProtectionGroupPriority_SR value_Priority;
		DeserializeEnum<ProtectionGroupPriority_SR>(s, '*', out value_Priority);
		Priority = value_Priority;
		bool value_IsNew;
		DeserializeBool(s, '*', out value_IsNew);
		IsNew = value_IsNew;
		ulong value_Size;
		DeserializeUlong(s, '*', out value_Size);
		Size = value_Size;
		ulong value_DebugLtCheckpointI;
		DeserializeUlong(s, '*', out value_DebugLtCheckpointI);
		DebugLtCheckpointI = value_DebugLtCheckpointI;
		bool value_UseBitmap;
		DeserializeBool(s, '*', out value_UseBitmap);
		UseBitmap = value_UseBitmap;

    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] != '>') throw new FormatException("class serialization does not end with '>'");
    	return true;
    }
    
    public override void Deserialize(StreamReader s)
    {
    	// A top-level stream starting with '*' is reported as an error.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	var obj = (PorterActionParams_SR)o;

		// The first differing member decides the result, in declaration order. For the bools,
		// false sorts before true.
		cmp = Type.CompareTo(obj.Type);
		if (cmp != 0) return cmp;
		cmp = VolumeOffsetStart.CompareTo(obj.VolumeOffsetStart);
		if (cmp != 0) return cmp;
		cmp = Priority.CompareTo(obj.Priority);
		if (cmp != 0) return cmp;
		cmp = IsNew.CompareTo(obj.IsNew);
		if (cmp != 0) return cmp;
		cmp = Size.CompareTo(obj.Size);
		if (cmp != 0) return cmp;
		cmp = DebugLtCheckpointI.CompareTo(obj.DebugLtCheckpointI);
		if (cmp != 0) return cmp;
		cmp = UseBitmap.CompareTo(obj.UseBitmap);
		if (cmp != 0) return cmp;
		return 0;
    }

	public override bool Equals(Object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		
		return (CompareTo(obj) == 0);
	}

	public override int GetHashCode()
	{
		// The member hashes are summed, so two objects differing only by swapped Size and
		// VolumeOffsetStart values hash the same.
		int hash = 0;
		hash += this.Type.GetHashCode();
		hash += this.VolumeOffsetStart.GetHashCode();
		hash += this.Priority.GetHashCode();
		hash += this.IsNew.GetHashCode();
		hash += this.Size.GetHashCode();
		hash += this.DebugLtCheckpointI.GetHashCode();
		hash += this.UseBitmap.GetHashCode();
		return hash;
	}

	public override String ToString()
	{
		System.Text.StringBuilder sb = new StringBuilder();
		sb.Append("<");
		sb.Append("Type=");
		sb.Append(Type.ToString());
		sb.Append(" ");
		sb.Append("VolumeOffsetStart=");
		sb.Append(VolumeOffsetStart.ToString());
		sb.Append(" ");
		sb.Append("Priority=");
		sb.Append(Priority.ToString());
		sb.Append(" ");
		sb.Append("IsNew=");
		sb.Append(IsNew.ToString());
		sb.Append(" ");
		sb.Append("Size=");
		sb.Append(Size.ToString());
		sb.Append(" ");
		sb.Append("DebugLtCheckpointI=");
		sb.Append(DebugLtCheckpointI.ToString());
		sb.Append(" ");
		sb.Append("UseBitmap=");
		sb.Append(UseBitmap.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand)
	{
		// Enums are drawn from 0 to 99 and may fall outside the named members. rand.Next(0, 2)
		// returns only 0 or 1, so each bool is an even coin flip.
		Type = (PorterActionParamsType_SR)(rand.Next(0, 100));
		VolumeOffsetStart = NextUInt64(rand);
		Priority = (ProtectionGroupPriority_SR)(rand.Next(0, 100));
		IsNew = rand.Next(0, 2) != 0;
		Size = NextUInt64(rand);
		DebugLtCheckpointI = NextUInt64(rand);
		UseBitmap = rand.Next(0, 2) != 0;
	}
}
}
