/*
 * Holds one text field, FileDescription, and writes it as a bracketed record: an outer '<', the
 * value inside a quoted '<"..."">' group, then '>'. Deserialize reads the same shape back one char
 * at a time. The two-argument form returns false when the first char is the caller's end marker,
 * which lets an enclosing reader stop at the end of a list. CompareTo decides Equals, and
 * GetHashCode uses the same field, so equal objects hash alike.
 */
using System;
using System.IO;
using System.Text;

namespace ValriTro.Serialization
{
public class AwsDiskParams_SR : BaseSerializable 
{
	// members
    public string FileDescription { get; protected set; }
    

    // default constructor
    public AwsDiskParams_SR()
	{
    FileDescription = "";
    }
    

    // parameterized constructor
    public AwsDiskParams_SR(string fileDescription)
	{
    	FileDescription = fileDescription;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		// Example: FileDescription "abc" is written as <"abc"> inside the outer brackets, so the
		// whole record reads <<"abc">>.
		s.Write("<");

        // The value is written between quotes with no escaping, so a double quote is refused. The
        // outer '<' is already on the stream when this throws, and a null FileDescription throws
        // here as well.
        if (this.FileDescription.Contains("\"")) throw new System.Exception("serializer cannot serialize strings with double quotes (\") member name=FileDescription val=" + this.FileDescription);
        s.Write("<\"" + this.FileDescription + "\">");

		s.Write(">");

    }
    
    

    // serializes from a stream
    public bool Deserialize(StreamReader s, char containerEndChar)
    {

		char[] szBuff = new char[2];

		s.Read(szBuff, 0, 1);
		// Returning false instead of throwing lets a list reader end on its closing char; the char
		// has been consumed either way.
		if (szBuff[0] == containerEndChar)
		{
			return false;
		}

		if (szBuff[0] != '<')
		{
			// An empty stream leaves szBuff[0] at '\0', which lands here as a FormatException.
			throw new FormatException("class serialization does not start with '<'");
		}

		string FileDescriptionVal = "";
		BaseSerializable.DeserializeString(s, '*', out FileDescriptionVal);
		FileDescription = FileDescriptionVal;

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

        // The cast throws InvalidCastException for any other type; Equals checks the type before
        // it calls this.
        AwsDiskParams_SR other = (AwsDiskParams_SR)o;

        t = FileDescription.CompareTo(other.FileDescription);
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

        hash += FileDescription.GetHashCode();

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("FileDescription=");
        sb.Append(FileDescription.ToString());
        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        FileDescription = RandomString(rand);
    }
    
}

}
