/*
 * Holds a mirror identifier, a requested number of log segments and a journal role, and converts
 * them to and from bracketed text. Serialize writes '<', each field as hex inside its own angle
 * brackets, with the role written as its integer, then '>'. Deserialize reads the three fields
 * back in that same order. CompareTo orders by the fields in that order, Equals and GetHashCode
 * build on the same fields, and SetRandom draws random values for all three.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class RemoveLogSegments_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public uint ReuestedNumberOfLogSegments { get; protected set; }

        public JournalRole_SR JournalRole { get; protected set; }



        public RemoveLogSegments_SR()
        {
        	MirrorIdentifier = 0;
        	ReuestedNumberOfLogSegments = 0;
        	JournalRole = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
        }

        public RemoveLogSegments_SR( ulong mirrorIdentifier, uint reuestedNumberOfLogSegments, JournalRole_SR journalRole )
        {
        	MirrorIdentifier = mirrorIdentifier;
        	ReuestedNumberOfLogSegments = reuestedNumberOfLogSegments;
        	JournalRole = journalRole;
        }



        /// <summary>
        /// Worked example: identifier 1, ReuestedNumberOfLogSegments 16 and a role whose integer is
        /// 3 produce "&lt;&lt;1&gt;&lt;10&gt;&lt;3&gt;&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));


			s.Write(string.Format("<{0:X}>", ReuestedNumberOfLogSegments));


			s.Write(string.Format("<{0:X}>", (int)JournalRole));

        	s.Write(">");
        }



        /// <summary>
        /// Returns false when the first character is containerEndChar. Otherwise it requires
        /// '&lt;', reads the identifier, count and role with '*' as their end character, and
        /// requires a closing '&gt;'.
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

        	uint ReuestedNumberOfLogSegments_DeserializationTmpVar = 0;
        	DeserializeUint(s, '*', out ReuestedNumberOfLogSegments_DeserializationTmpVar);
        	this.ReuestedNumberOfLogSegments = ReuestedNumberOfLogSegments_DeserializationTmpVar;

        	JournalRole_SR JournalRole_DeserializationTmpVar = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
        	DeserializeEnum<JournalRole_SR>(s, '*', out JournalRole_DeserializationTmpVar);
        	this.JournalRole = JournalRole_DeserializationTmpVar;

        	
        	// If the stream ended earlier, buf[0] still holds '<', so this check throws
        	// FormatException.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// Passes '*' as the end character, so input starting with '*' is reported as
        /// FormatException.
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
        /// Sorts by identifier, then by the requested count as an unsigned value, then by the
        /// role's enum value. A foreign type throws InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	RemoveLogSegments_SR oo = (RemoveLogSegments_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;

        	r = ReuestedNumberOfLogSegments.CompareTo(oo.ReuestedNumberOfLogSegments);
        	if (r != 0)
        		return r;

        	r = JournalRole.CompareTo(oo.JournalRole);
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
        /// Adds up the three field hashes, so objects that are equal under CompareTo get equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();

        	result += ReuestedNumberOfLogSegments.GetHashCode();

        	result += JournalRole.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Prints the identifier and count in decimal, unlike their hex form in Serialize, and the
		/// role by its enum ToString.
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("ReuestedNumberOfLogSegments=");
            sb.Append(ReuestedNumberOfLogSegments.ToString());
            sb.Append(" ");

            sb.Append("JournalRole=");
            sb.Append(JournalRole.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// The count covers the full uint range through NextUInt32. The role is an int from 0 to 99
        /// cast to JournalRole_SR.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;

        	uint ReuestedNumberOfLogSegments_RandTmpVar = 0;
        	ReuestedNumberOfLogSegments_RandTmpVar = BaseSerializable.NextUInt32(rand);
        	this.ReuestedNumberOfLogSegments = ReuestedNumberOfLogSegments_RandTmpVar;

        	this.JournalRole = (JournalRole_SR)rand.Next(0, 100);

        }

	}

}
