/*
 * Wraps a single volume identifier and converts it to and from the text "<<hex>>", so volume 4096
 * becomes "<<1000>>". Deserialize expects exactly what Serialize writes. Ordering, equality and
 * hashing all rest on the one identifier, and SetRandom gives it a random 64-bit value.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class EnterBitmap_SR : BaseSerializable
    {
        public ulong VolumeIdentifier { get; protected set; }



        public EnterBitmap_SR()
        {
        	VolumeIdentifier = 0;
        }

        public EnterBitmap_SR( ulong volumeIdentifier )
        {
        	VolumeIdentifier = volumeIdentifier;
        }



        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", VolumeIdentifier));

        	s.Write(">");
        }



        /// <summary>
        /// A first character equal to containerEndChar yields false without reading further, which
        /// marks the end of an enclosing container. Any other character besides '&lt;' throws
        /// FormatException.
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

        	ulong VolumeIdentifier_DeserializationTmpVar = 0;
        	DeserializeUlong(s, '*', out VolumeIdentifier_DeserializationTmpVar);
        	this.VolumeIdentifier = VolumeIdentifier_DeserializationTmpVar;

        	
        	// At end of stream Read stores nothing and buf[0] still holds '<', so truncated input
        	// throws here.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// Uses '*' as the end character. A stream beginning with '*' makes the inner call return
        /// false, which is turned into FormatException.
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
        /// Compares identifiers as unsigned 64-bit values. Passing another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	EnterBitmap_SR oo = (EnterBitmap_SR)o;

        	
        	r = VolumeIdentifier.CompareTo(oo.VolumeIdentifier);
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
        /// Equal identifiers give equal hashes, which keeps this in step with Equals.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += VolumeIdentifier.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Writes the identifier in decimal, for example "&lt;VolumeIdentifier=4096 &gt;", not in
		/// the hex form that Serialize uses.
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("VolumeIdentifier=");
            sb.Append(VolumeIdentifier.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong VolumeIdentifier_RandTmpVar = 0;
        	VolumeIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.VolumeIdentifier = VolumeIdentifier_RandTmpVar;


        }

	}

}
