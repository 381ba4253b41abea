/*
 * Holds one 64-bit porter identifier and converts it to and from a bracketed text form. Serialize
 * writes the identifier in hexadecimal inside an outer '<' ... '>' pair. The two Deserialize
 * overloads read that form back; the bool overload lets an enclosing reader stop at its end
 * marker. CompareTo, Equals and GetHashCode use PorterId alone, so two instances are equal exactly
 * when their identifiers match.
 */
namespace ValriTro.Serialization
{

using System;
using System.IO;
using System.Text;

public class DssDestroyPorterReq_SR : BaseSerializable
{
	public ulong PorterId { get; protected set; }

	public DssDestroyPorterReq_SR() {
		this.PorterId = 0;
	}

	public DssDestroyPorterReq_SR(ulong porterId) {
		this.PorterId = porterId;
	}

	public override void Serialize(StreamWriter s) {
		// Example: PorterId 255 is written as <<FF>>. The outer brackets frame the object and the
		// inner pair frames the hex value.
		s.Write("<");
		// 1. serialize 'porterId' of type 'ulong'
		s.Write(String.Format("<{0:X}>", PorterId));
		s.Write(">");
	}

public bool Deserialize(StreamReader s, char containerEndChar) {
	char[] buffer = new char[2];
	s.Read(buffer, 0, 1);
	// Finding the container's end character instead of '<' means no object follows, and the method
	// returns false so a surrounding reader can stop. The one-argument overload turns that false
	// into a FormatException.
	if (buffer[0] == containerEndChar) return false;
	if (buffer[0] != '<') throw new System.FormatException("class serialization does not start with '<'");
	// 1. deserialize 'porterId' of type 'ulong'
	ulong porterId = 0;
	DeserializeUlong(s, '*', out porterId);
	this.PorterId = porterId;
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
		// The explicit cast throws InvalidCastException when o is a different type.
		DssDestroyPorterReq_SR other = (DssDestroyPorterReq_SR)o;
		// 1. compare 'porterId' of type 'ulong'
		result = this.PorterId.CompareTo(other.PorterId);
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
		return hashCode;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		// 1. to string for 'porterId' of type 'ulong'
		sb.Append("PorterId="); sb.Append(this.PorterId.ToString()); sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		// 1. create random value for 'porterId' of type 'ulong'
		this.PorterId = NextUInt64(rand);
	}
};
}
