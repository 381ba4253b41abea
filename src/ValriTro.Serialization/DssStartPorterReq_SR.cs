/*
 * Wraps a single porter id and converts it to and from the same angle-bracket text used by the
 * other request types. Serialize writes "<", the hex id and ">", and Deserialize checks both
 * brackets around reading the id. Ordering, equality and hashing all rest on that one id.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization
{
public class DssStartPorterReq_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }

	public DssStartPorterReq_SR()
	{
		PorterId = 0;
	}

	public DssStartPorterReq_SR(ulong porterId)
	{
		PorterId = porterId;
	}
	
	public override void Serialize(StreamWriter s)
	{
		s.Write("<"); // beginning of container for the class members.
		// For example, id 4096 serializes as "<<1000>>".
		s.Write(string.Format("<{0:X}>", PorterId));
		s.Write(">"); // end of container for the class members.
    }
    
    public bool Deserialize(StreamReader s, char containerEndChar)
    {
		char[] charBuf = new char[2];
    	
    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] == containerEndChar) return false; // we've reached the end of the container (collection or array) which contains the current serialized item.
    	if (charBuf[0] != '<') throw new FormatException("class serialization does not start with '<'");

		ulong value_PorterId;
		DeserializeUlong(s, '*', out value_PorterId);
		PorterId = value_PorterId;

    	s.Read(charBuf, 0, 1);
    	if (charBuf[0] != '>') throw new FormatException("class serialization does not end with '>'");
    	return true;
    }
    
    public override void Deserialize(StreamReader s)
    {
    	// '*' is the top-level end marker, so input starting with '*' raises an error here.
    	if (Deserialize(s, '*') == false) throw new System.FormatException("main class deserialization failed");
    }

	public override int CompareTo(object o)
    {
    	int cmp;
    	// The cast throws for a null or foreign-typed argument. Equals rules both out before
    	// calling this method.
    	var obj = (DssStartPorterReq_SR)o;

		cmp = PorterId.CompareTo(obj.PorterId);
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
		hash += this.PorterId.GetHashCode();
		return hash;
	}

	public override String ToString()
	{
		System.Text.StringBuilder sb = new StringBuilder();
		sb.Append("<");
		sb.Append("PorterId=");
		// This prints decimal, so id 4096 gives "<PorterId=4096 >".
		sb.Append(PorterId.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand)
	{
		PorterId = NextUInt64(rand);
	}
}
}
