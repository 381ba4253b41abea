/*
 * Wraps a single mirror identifier and converts it to and from the text form "<<hex>>", so
 * identifier 26 becomes "<<1A>>". Serialize writes this layout and Deserialize reads it back.
 * CompareTo, Equals and GetHashCode depend on the identifier alone, and SetRandom draws a random
 * 64-bit value through BaseSerializable.NextUInt64.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class DetachMirror_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }



        public DetachMirror_SR()
        {
        	MirrorIdentifier = 0;
        }

        public DetachMirror_SR( ulong mirrorIdentifier )
        {
        	MirrorIdentifier = mirrorIdentifier;
        }



        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));

        	s.Write(">");
        }



        /// <summary>
        /// Returns false when the first character equals containerEndChar, so that an enclosing
        /// list can stop. Otherwise the text must open with '&lt;', hold the identifier field and
        /// close with '&gt;', or FormatException is thrown.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
        	var buf = new char[2];
        
        	s.Read(buf, 0, 1);
        	if (buf[0] == containerEndChar)
        	{
        	    return false;
        	}
        
        	      
    	    if (buf[0] != '<')
    	    {
    	        throw new System.FormatException("class serialization does not start with '<'");
    	    }

        	ulong MirrorIdentifier_DeserializationTmpVar = 0;
        	DeserializeUlong(s, '*', out MirrorIdentifier_DeserializationTmpVar);
        	this.MirrorIdentifier = MirrorIdentifier_DeserializationTmpVar;

        	
        	// If the stream ends here, Read leaves buf[0] holding the earlier '<', so the closing
        	// check fails.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// Passes '*' as the end character, so a false result can only mean the stream began with
        /// '*'; that case is reported as FormatException.
        /// </summary>
        public
        override void Deserialize(System.IO.StreamReader s)
        {
        	if (!Deserialize(s, '*'))
        	{
    	        throw new System.FormatException("main class deserialization failed");
        	}
        }


        /// <summary>
        /// The cast throws InvalidCastException for another type. The result is the unsigned
        /// comparison of the two identifiers.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	DetachMirror_SR oo = (DetachMirror_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;


        	return 0;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

        	return CompareTo(obj) == 0;
        }

        /// <summary>
        /// The hash is just the identifier's hash, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Prints the identifier in decimal, for example "&lt;MirrorIdentifier=26 &gt;", while
		/// Serialize writes "1A".
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;


        }

	}

}
