/*
 * Carries a list of protected-volume parameter records and writes them as <[ ... ]>: each element
 * in its own bracketed form, with no separators and no count. Deserialize reads elements until one
 * attempt finds ']' as its first char. That attempt consumes the ']', so only '>' is left to read.
 * CompareTo orders by list length first, then element by element. The hash combines elements in
 * order so it agrees with Equals.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace ValriTro.Serialization
{

public class CreateProtectedVolumes_SR : BaseSerializable 
{
	// members
    public List<CreateProtectedVolumeParameters_SR> ParamsList { get; protected set; }
    

    // default constructor
    public CreateProtectedVolumes_SR()
	{
    ParamsList = new List<CreateProtectedVolumeParameters_SR>();
    }
    

    // parameterized constructor
    public CreateProtectedVolumes_SR(List<CreateProtectedVolumeParameters_SR> paramsList)
	{
    	ParamsList = paramsList;
    }
    

    // serializes to a stream
    public override void Serialize(StreamWriter s)
    {

		s.Write("<");

		// Example: elements written as E1 and E2 give <[E1E2]>, and an empty list gives <[]>.
		s.Write("[");
		for( int index = 0 ; index < ParamsList.Count ; index++  )
		{
			ParamsList[ index ].Serialize(s);
					}
		s.Write("]");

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

        // The reader only appends, so a list that already holds items is refused rather than
        // mixing old and new elements.
        if( ParamsList.Count > 0 ) throw new FormatException("ParamsList is not empty");

        // read the tag to start the list 
        s.Read( szBuff, 0, 1 );
        if( szBuff[0] != '[' )
        {
            throw new FormatException("List serialization does not start with '['");
        }

        // put it all in loop until end list string or we have a problem 
        while( true )
        {

            CreateProtectedVolumeParameters_SR elementObj = new CreateProtectedVolumeParameters_SR();

            // Passing ']' as the end char makes the element reader return false instead of
            // throwing when the list ends. With an empty list, the first attempt reads ']'
            // straight away.
            bool elementSerialized = elementObj.Deserialize(s, ']');
            if( elementSerialized )
            {                
                ParamsList.Add( elementObj );
            }
            else // no more elements to serialize, we are at the end of list 
            {
                break;
            }   
        }
		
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

        CreateProtectedVolumes_SR other = (CreateProtectedVolumes_SR)o;

        if (ParamsList.Count != other.ParamsList.Count)
        {
            // Shorter lists sort first: counts 2 and 5 give -3.
            return ParamsList.Count - other.ParamsList.Count;
        }

        for (int index = 0; index < ParamsList.Count; index++)
        {
            t = ParamsList[index].CompareTo(other.ParamsList[index]);
            if (t != 0) return t;
        }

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

        // This combines the element hash codes, so two lists that are equal under Equals get the
        // same hash code.
        foreach (CreateProtectedVolumeParameters_SR element in ParamsList)
        {
            // The combination depends on order: element hashes 2 then 5 give (0*31+2)*31+5 = 67,
            // while 5 then 2 give 157. unchecked lets the value wrap instead of throwing on
            // overflow.
            hash = unchecked(hash * 31 + element.GetHashCode());
        }

        return hash;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<");

        sb.Append("ParamsList=");
                                sb.Append("[");
                                for (int index = 0; index < ParamsList.Count; index++)
                                {
                            	    // Each element is printed through its own ToString, followed
                            	    // by a space.
                            	    sb.Append(ParamsList[index] + " ");
                                }
                                sb.Append("]");

        sb.Append(" ");


        sb.Append(">");
        return sb.ToString();
    }

    public override void SetRandom(Random rand)
    {
        // Adds between 0 and 999 random elements to whatever the list already holds.
        int paramsListSize = rand.Next(0, 1000);
        for (int index = 0; index < paramsListSize; index++)
        {
            CreateProtectedVolumeParameters_SR elementObj = new CreateProtectedVolumeParameters_SR();
            elementObj.SetRandom(rand);
            ParamsList.Add(elementObj);
        }
    }
    
}

}
