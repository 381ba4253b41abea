/*
 * Wraps one mirror identifier and converts it to and from the text "<<hex>>", for example 300
 * becomes "<<12C>>". Deserialize accepts exactly the layout Serialize writes. Ordering, equality
 * and the hash depend only on the identifier, and SetRandom fills it from
 * BaseSerializable.NextUInt64.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class PauseMirror_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }



        public PauseMirror_SR()
        {
        	MirrorIdentifier = 0;
        }

        public PauseMirror_SR( ulong mirrorIdentifier )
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
        /// Returns false, having read one character, when that character is containerEndChar, which
        /// is how a containing list learns it has ended. Otherwise the text must start with '&lt;'
        /// and end with '&gt;' around the identifier field.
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

        	
        	// A stream that ends early leaves buf[0] holding '<' from the first read, so this
        	// check throws.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// Uses '*' as the end character, so input starting with '*' makes the inner call return
        /// false, which is reported as FormatException.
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
        /// The result is the unsigned comparison of the identifiers. Another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	PauseMirror_SR oo = (PauseMirror_SR)o;

        	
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
        /// Returns just the identifier's hash, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Prints the identifier in decimal, for example "&lt;MirrorIdentifier=300 &gt;", while the
		/// serialized form uses hex.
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
