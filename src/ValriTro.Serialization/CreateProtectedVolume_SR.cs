/*
 * Wraps one CreateProtectedVolumeParameters_SR in an extra pair of brackets, giving the request
 * its own outer record. Serialize writes '<', the parameters' bracketed form, then '>'.
 * Deserialize reads the same sequence and swaps in a newly read Parameters. Comparison, equality,
 * hashing, text output and random filling all delegate to Parameters, which must be non-null.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class CreateProtectedVolume_SR : BaseSerializable 
{
	// members
    public CreateProtectedVolumeParameters_SR Parameters { get; protected set; }
    

    // default constructor
    public CreateProtectedVolume_SR()
	{
    Parameters = new CreateProtectedVolumeParameters_SR();
    }
    

    // parameterized constructor
    public CreateProtectedVolume_SR(CreateProtectedVolumeParameters_SR parameters)
	{
    	Parameters = parameters;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

        // Example: parameters written as <X> make the full record <<X>>.
        Parameters.Serialize(s);

		s.Write(">");

    }
    
    

    // serializes from a stream
    public bool Deserialize(StreamReader s, char containerEndChar)
    {

		char[] szBuff = new char[2];

		s.Read(szBuff, 0, 1);
		if (szBuff[0] == containerEndChar)
		{
			return false;
		}

		if (szBuff[0] != '<')
		{
			throw new FormatException("class serialization does not start with '<'");
		}

		CreateProtectedVolumeParameters_SR ParametersVal = new CreateProtectedVolumeParameters_SR();
		ParametersVal.Deserialize(s, '*');
	    // The newly read instance replaces the one made by the default constructor.
	    Parameters = ParametersVal;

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

        CreateProtectedVolume_SR other = (CreateProtectedVolume_SR)o;

        // Ordering and equality are exactly those of the wrapped parameters, field by field.
        t = Parameters.CompareTo(other.Parameters);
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

        // Uses the wrapped hash unchanged, so two wrappers equal under Equals hash alike.
        hash += Parameters.GetHashCode();

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("Parameters=");
        sb.Append(Parameters.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // Fills the existing Parameters in place; a null one given to the parameterized
        // constructor throws here.
        Parameters.SetRandom(rand);
    }
    
}

}
