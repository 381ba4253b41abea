/*
 * Pairs a mirror identifier with a DiskLocationParams_SR object held in Dlp, and converts the pair
 * to and from bracketed text. Serialize writes '<', the identifier in hex inside angle brackets,
 * Dlp's own serialized form, then '>'. Deserialize reads the same sequence and delegates the
 * nested part to DiskLocationParams_SR.Deserialize with '*' as the end character. Comparison,
 * equality and hashing combine both fields, and SetRandom randomizes both.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class ResumeMirror_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public DiskLocationParams_SR Dlp { get; protected set; }



        /// <summary>
        /// Creates a Dlp instance so that Serialize, CompareTo, GetHashCode and SetRandom can call
        /// into it.
        /// </summary>
        public ResumeMirror_SR()
        {
        	MirrorIdentifier = 0;
        	Dlp = new  DiskLocationParams_SR();
        }

        /// <summary>
        /// Stores the caller's Dlp reference rather than a copy. Passing null makes later calls on
        /// Dlp throw NullReferenceException.
        /// </summary>
        public ResumeMirror_SR( ulong mirrorIdentifier, DiskLocationParams_SR dlp )
        {
        	MirrorIdentifier = mirrorIdentifier;
        	Dlp = dlp;
        }



        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));

        	this.Dlp.Serialize(s);

        	s.Write(">");
        }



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

        	// A fresh DiskLocationParams_SR is filled and then assigned, replacing the previous
        	// Dlp object.
        	DiskLocationParams_SR Dlp_DeserializationTmpVar = new DiskLocationParams_SR();
        	Dlp_DeserializationTmpVar.Deserialize(s, '*');
        	this.Dlp = Dlp_DeserializationTmpVar;

        	
        	// The nested Dlp text must end just before this closing '>', otherwise FormatException
        	// is thrown.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        public
        override void Deserialize(System.IO.StreamReader s)
        {
        	if (!Deserialize(s, '*'))
        	{
    	        throw new System.FormatException("main class deserialization failed");
        	}
        }


        /// <summary>
        /// The identifier decides first, and Dlp's CompareTo breaks ties. Another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	ResumeMirror_SR oo = (ResumeMirror_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;

        	r = Dlp.CompareTo(oo.Dlp);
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
        /// Adds the identifier hash to Dlp's hash, so this relies on Dlp's hash agreeing with its
        /// comparison.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();

        	result += Dlp.GetHashCode();


        	return result;
        }

        
		
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("Dlp=");
            sb.Append(Dlp.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// Randomizes the existing Dlp object in place.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;

        	
        	this.Dlp.SetRandom(rand);

        }

	}

}
