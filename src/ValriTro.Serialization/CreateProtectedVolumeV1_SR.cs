/*
 * Wraps one CreateProtectedVolumeParametersV1_SR in an extra pair of brackets, giving the request
 * its own outer record. Serialize writes '<', the parameters' bracketed form, then '>'.
 * Deserialize reads back in that order and replaces Parameters with a newly read instance.
 * CompareTo, Equals, GetHashCode, ToString and SetRandom each delegate to Parameters, which must
 * not be null.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class CreateProtectedVolumeV1_SR : BaseSerializable 
{
	// members
    public CreateProtectedVolumeParametersV1_SR Parameters { get; protected set; }
    

    // default constructor
    public CreateProtectedVolumeV1_SR()
	{
    Parameters = new CreateProtectedVolumeParametersV1_SR();
    }
    

    // parameterized constructor
    public CreateProtectedVolumeV1_SR(CreateProtectedVolumeParametersV1_SR parameters)
	{
    	Parameters = parameters;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

        // Example: parameters that serialize as <X> make the whole record <<X>>.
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

		CreateProtectedVolumeParametersV1_SR ParametersVal = new CreateProtectedVolumeParametersV1_SR();
		ParametersVal.Deserialize(s, '*');
	    // A newly read instance replaces the old Parameters rather than being merged into it.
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

        CreateProtectedVolumeV1_SR other = (CreateProtectedVolumeV1_SR)o;

        // Ordering and equality are those of the wrapped parameters.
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

        // The hash is that of Parameters, so it agrees with Equals whenever the wrapped type's
        // hash does.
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
        // Fills the existing Parameters in place; a null one passed to the parameterized
        // constructor throws here.
        Parameters.SetRandom(rand);
    }
    
}

}
