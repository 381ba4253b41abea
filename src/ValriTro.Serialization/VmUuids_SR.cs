/*
 * Holds two text identifiers and writes each as a quoted group inside one bracketed record.
 * Deserialize reads the two strings back in the order Serialize writes them. CompareTo checks
 * VmUuid before VmInstanceUuid, and Equals and GetHashCode follow that rule. Both strings must be
 * non-null and free of double quotes to be serialized.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class VmUuids_SR : BaseSerializable 
{
	// members
    public string VmUuid { get; protected set; }
    public string VmInstanceUuid { get; protected set; }
    

    // default constructor
    public VmUuids_SR()
	{
    VmUuid = "";
    VmInstanceUuid = "";
    }
    

    // parameterized constructor
    public VmUuids_SR(string vmUuid, string vmInstanceUuid)
	{
    	VmUuid = vmUuid;
    	VmInstanceUuid = vmInstanceUuid;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		// Example: VmUuid "a" and VmInstanceUuid "b" are written <<"a"><"b">>.
		s.Write("<");

        if (this.VmUuid.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=VmUuid val=" + this.VmUuid);
        s.Write("<\"" + this.VmUuid + "\">");

        // Values go between quotes with no escaping, so a quote is refused. If only VmInstanceUuid
        // has one, '<' and VmUuid are already written when this throws.
        if (this.VmInstanceUuid.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=VmInstanceUuid val=" + this.VmInstanceUuid);
        s.Write("<\"" + this.VmInstanceUuid + "\">");

		s.Write(">");

    }
    
    

    // serializes from a stream
    public bool Deserialize(StreamReader s, char containerEndChar)
    {

		char[] szBuff = new char[2];

		s.Read(szBuff, 0, 1);
		// Returning false lets an enclosing list reader stop on its end char; the char is consumed
		// in both cases.
		if (szBuff[0] == containerEndChar)
		{
			return false;
		}

		if (szBuff[0] != '<')
		{
			throw new FormatException("class serialization does not start with '<'");
		}

		string VmUuidVal = "";
		BaseSerializable.DeserializeString(s, '*', out VmUuidVal);
		VmUuid = VmUuidVal;

		string VmInstanceUuidVal = "";
		BaseSerializable.DeserializeString(s, '*', out VmInstanceUuidVal);
		VmInstanceUuid = VmInstanceUuidVal;

		s.Read(szBuff, 0, 1);
		if (szBuff[0] != '>')
		{
			throw new FormatException("class serialization does not end with '>'");
		}


		return true;

    }


    public override void Deserialize(StreamReader s)
    {
        if (!Deserialize(s, '*'))
        {
            throw new FormatException("main class deserialization failed");
        }
    }

    public override int CompareTo(object o)
    {
        int t;

        VmUuids_SR other = (VmUuids_SR)o;

        // string.CompareTo orders by the current culture's rules, so the sort order of ids can
        // vary between cultures.
        t = VmUuid.CompareTo(other.VmUuid);
        if (t != 0) return t;

        t = VmInstanceUuid.CompareTo(other.VmInstanceUuid);
        if (t != 0) return t;

        return 0;
    }

    public override bool Equals(Object obj)
    {
       if(obj == null || GetType() != obj.GetType()) {
           return false;
        }
        
        return CompareTo(obj) == 0;
    }

    public override int GetHashCode()
    {
        int hash = 0;

        // Summing makes swapped values hash alike: ("a","b") and ("b","a") share a hash, though
        // Equals tells them apart.
        hash += VmUuid.GetHashCode();
        hash += VmInstanceUuid.GetHashCode();

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("VmUuid=");
        sb.Append(VmUuid.ToString());
        sb.Append(" ");

        sb.Append("VmInstanceUuid=");
        sb.Append(VmInstanceUuid.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        VmUuid = RandomString(rand);
        VmInstanceUuid = RandomString(rand);
    }
    
}

}
