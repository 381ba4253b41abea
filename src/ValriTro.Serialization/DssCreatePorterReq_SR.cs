/*
 * Carries a porter id plus source and target endpoint parameters and action parameters, and writes
 * them as nested angle-bracket text. Serialize wraps the hex id and the three nested
 * serializations in one outer '<' ... '>'. Deserialize checks that outer pair and reads each part
 * in the order Serialize wrote it. Comparison is field by field in that same order, and Equals
 * reuses it after a type check. SetRandom draws an id with NextUInt64 and asks each nested object
 * to randomize itself.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class DssCreatePorterReq_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }
	public DssPorterEndpointParams_SR SourceParams { get; protected set; }
	public DssPorterEndpointParams_SR TargetParams { get; protected set; }
	public PorterActionParams_SR ActionParams { get; protected set; }

	public DssCreatePorterReq_SR()
	{
		PorterId = 0;
		SourceParams = new DssPorterEndpointParams_SR();
		TargetParams = new DssPorterEndpointParams_SR();
		ActionParams = new PorterActionParams_SR();
	}

	/// <summary>
	/// Arguments are stored without copying or null checks. Later methods dereference every member,
	/// so all three objects must be supplied.
	/// </summary>
	public DssCreatePorterReq_SR(ulong porterId, DssPorterEndpointParams_SR sourceParams, DssPorterEndpointParams_SR targetParams, PorterActionParams_SR actionParams)
	{
		PorterId = porterId;
		SourceParams = sourceParams;
		TargetParams = targetParams;
		ActionParams = actionParams;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// Hex format with no padding: id 10 is written as "<A>", making the output begin "<<A>".
		s.Write(string.Format("<{0:X}>", PorterId));
		SourceParams.Serialize(s);
		TargetParams.Serialize(s);
		ActionParams.Serialize(s);
		s.Write(">"); // end of container for the class members.
    }
    
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
		char[] charBuf = new char[2];
    	
    	s.Read(charBuf, 0, 1);
    	// The end marker lets a caller reading a sequence stop at its terminating character. That
    	// case returns false before anything is consumed past this one character.
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		// Assignments happen immediately after each read. If a nested read throws, the earlier
		// members of this object are already overwritten.
		ulong value_PorterId;
		DeserializeUlong(s, '*', out value_PorterId);
		PorterId = value_PorterId;
		var value_SourceParams = new DssPorterEndpointParams_SR();
		value_SourceParams.Deserialize(s, '*');
		SourceParams = value_SourceParams;
		var value_TargetParams = new DssPorterEndpointParams_SR();
		value_TargetParams.Deserialize(s, '*');
		TargetParams = value_TargetParams;
		var value_ActionParams = new PorterActionParams_SR();
		value_ActionParams.Deserialize(s, '*');
		ActionParams = value_ActionParams;

    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] != '>') throw new FormatException("class serialization does not end with '>'");
    	return true;
    }
    
    public override void Deserialize(StreamReader s)
    {
    	// Top-level reads use '*' as the end marker, and a false result becomes an exception here.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	// The id is compared first, then source, target and action parameters, stopping at the
    	// first non-zero result. The cast throws if o has another type.
    	var obj = (DssCreatePorterReq_SR)o;

		cmp = PorterId.CompareTo(obj.PorterId);
		if (cmp != 0) return cmp;
		cmp = SourceParams.CompareTo(obj.SourceParams);
		if (cmp != 0) return cmp;
		cmp = TargetParams.CompareTo(obj.TargetParams);
		if (cmp != 0) return cmp;
		cmp = ActionParams.CompareTo(obj.ActionParams);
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
		int hash = 0;
		// The member hashes are added, so exchanging the two endpoint objects does not change the
		// hash.
		hash += this.PorterId.GetHashCode();
		hash += this.SourceParams.GetHashCode();
		hash += this.TargetParams.GetHashCode();
		hash += this.ActionParams.GetHashCode();
		return hash;
	}

	public override String ToString()
	{
		System.Text.StringBuilder sb = new StringBuilder();
		sb.Append("<");
		sb.Append("PorterId=");
		// The id is shown in decimal; for example, 10 prints "PorterId=10", while Serialize writes
		// "A".
		sb.Append(PorterId.ToString());
		sb.Append(" ");
		sb.Append("SourceParams=");
		sb.Append(SourceParams.ToString());
		sb.Append(" ");
		sb.Append("TargetParams=");
		sb.Append(TargetParams.ToString());
		sb.Append(" ");
		sb.Append("ActionParams=");
		sb.Append(ActionParams.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand)
	{
		// Nested objects are changed in place, so references held elsewhere see the randomized
		// values.
		PorterId = NextUInt64(rand);
		SourceParams.SetRandom(rand);
		TargetParams.SetRandom(rand);
		ActionParams.SetRandom(rand);
	}
}
}
