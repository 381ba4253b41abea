/*
 * Represents a porter creation request: an id, V3 source and target endpoint parameters, and
 * action parameters. Serialize and Deserialize turn it into and out of nested '<...>' text.
 * Serialize emits "<", the hex id, then each nested object's own text, then ">". Deserialize
 * checks both brackets and must read the members in that exact order. CompareTo, Equals,
 * GetHashCode and ToString all walk the same four members, and SetRandom gives each of them random
 * content.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class DssCreatePorterReqV3_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }
	public DssPorterEndpointParamsV3_SR SourceParams { get; protected set; }
	public DssPorterEndpointParamsV3_SR TargetParams { get; protected set; }
	public PorterActionParams_SR ActionParams { get; protected set; }

	public DssCreatePorterReqV3_SR()
	{
		PorterId = 0;
		SourceParams = new DssPorterEndpointParamsV3_SR();
		TargetParams = new DssPorterEndpointParamsV3_SR();
		ActionParams = new PorterActionParams_SR();
	}

	/// <summary>
	/// The references are kept exactly as given. Because none are checked for null, a null endpoint
	/// or action object surfaces only later, when another method calls into it.
	/// </summary>
	public DssCreatePorterReqV3_SR(ulong porterId, DssPorterEndpointParamsV3_SR sourceParams, DssPorterEndpointParamsV3_SR targetParams, PorterActionParams_SR actionParams)
	{
		PorterId = porterId;
		SourceParams = sourceParams;
		TargetParams = targetParams;
		ActionParams = actionParams;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// The id goes out as unpadded uppercase hex. For example, 4096 is written "<1000>", and
		// ulong.MaxValue is written as sixteen F digits.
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
    	// Nested calls below pass '*' as their end marker, so the first character each one reads
    	// is expected to be '<'.
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		// Fields are replaced one by one as they parse. A throw partway leaves a mix of newly read
		// and earlier values.
		ulong value_PorterId;
		DeserializeUlong(s, '*', out value_PorterId);
		PorterId = value_PorterId;
		var value_SourceParams = new DssPorterEndpointParamsV3_SR();
		value_SourceParams.Deserialize(s, '*');
		SourceParams = value_SourceParams;
		var value_TargetParams = new DssPorterEndpointParamsV3_SR();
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
    	// A stream that starts with '*' makes the overload return false, and that false is
    	// reported as a failure here.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	// The order is lexicographic over PorterId, SourceParams, TargetParams and ActionParams. A
    	// null or mistyped argument throws instead of returning a value, which is why Equals
    	// screens for both first.
    	var obj = (DssCreatePorterReqV3_SR)o;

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
		// The hash is a plain sum, so it does not depend on which endpoint is source and which is
		// target.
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
		// This is the decimal form of the id, unlike the hex used by Serialize.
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
		// Existing nested instances are reused and randomized in place. The calls draw from rand
		// in a fixed order, so one seed yields one object.
		PorterId = NextUInt64(rand);
		SourceParams.SetRandom(rand);
		TargetParams.SetRandom(rand);
		ActionParams.SetRandom(rand);
	}
}
}
