/*
 * Holds a request made of a porter id, two V2 endpoint parameter objects and a set of action
 * parameters, and converts it to and from a bracketed text form. Serialize writes an opening '<',
 * then the id as a '<hex>' element, then lets each nested object write itself, then a closing '>'.
 * Deserialize reads the same pieces back in the same order, so the two member lists must change
 * together. CompareTo defines the ordering that Equals relies on, and SetRandom fills every member
 * through helpers inherited from BaseSerializable.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class DssCreatePorterReqV2_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }
	public DssPorterEndpointParamsV2_SR SourceParams { get; protected set; }
	public DssPorterEndpointParamsV2_SR TargetParams { get; protected set; }
	public PorterActionParams_SR ActionParams { get; protected set; }

	public DssCreatePorterReqV2_SR()
	{
		PorterId = 0;
		SourceParams = new DssPorterEndpointParamsV2_SR();
		TargetParams = new DssPorterEndpointParamsV2_SR();
		ActionParams = new PorterActionParams_SR();
	}

	/// <summary>
	/// The given objects are stored as passed in, with no null check. A null member later makes
	/// Serialize, CompareTo, GetHashCode, ToString or SetRandom throw when it is dereferenced.
	/// </summary>
	public DssCreatePorterReqV2_SR(ulong porterId, DssPorterEndpointParamsV2_SR sourceParams, DssPorterEndpointParamsV2_SR targetParams, PorterActionParams_SR actionParams)
	{
		PorterId = porterId;
		SourceParams = sourceParams;
		TargetParams = targetParams;
		ActionParams = actionParams;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// The id is written as uppercase hex with no padding. For example, id 255 becomes "<FF>",
		// so a whole request starts with "<<FF>" before the source element.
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
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		// Each member is assigned as soon as it has been read. If a later nested read throws, this
		// object keeps the new id and any parts already replaced.
		ulong value_PorterId;
		DeserializeUlong(s, '*', out value_PorterId);
		PorterId = value_PorterId;
		var value_SourceParams = new DssPorterEndpointParamsV2_SR();
		value_SourceParams.Deserialize(s, '*');
		SourceParams = value_SourceParams;
		var value_TargetParams = new DssPorterEndpointParamsV2_SR();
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
    	// A top-level read passes '*' as the container end. A stream that begins with '*'
    	// therefore produces false from the overload, which is turned into an exception here.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	// Members are compared in declaration order, and the first difference decides the result.
    	// The cast throws for an object of another type, which Equals avoids by checking the type
    	// first.
    	var obj = (DssCreatePorterReqV2_SR)o;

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
		// The member hashes are simply added together. Swapping SourceParams and TargetParams
		// therefore gives the same hash.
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
		// Unlike Serialize, the id is shown in decimal here. For example, id 255 reads
		// "PorterId=255".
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
		// The nested objects are randomized in place rather than replaced. Any caller holding
		// references to them sees the new values.
		PorterId = NextUInt64(rand);
		SourceParams.SetRandom(rand);
		TargetParams.SetRandom(rand);
		ActionParams.SetRandom(rand);
	}
}
}
