/*
 * Holds a mirror identifier, a list of log segments and a journal role, and converts them to and
 * from a bracketed text form. Serialize writes '<', then the identifier as hex in its own angle
 * brackets, then the segments between '[' and ']' with each one written by LogSegment_SR, then the
 * role's integer as hex, then '>'. Deserialize reads the same fields in the same order, so any
 * change to one method's field order must be made in the other or round trips break. CompareTo
 * defines a field-by-field ordering that Equals reuses, and SetRandom fills an instance with
 * random values.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{

    public class AddLogSegments_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public List<LogSegment_SR> LogSegments { get; protected set; }

        public JournalRole_SR JournalRole { get; protected set; }



        public AddLogSegments_SR()
        {
        	MirrorIdentifier = 0;
        	LogSegments = new List<LogSegment_SR>();
        	JournalRole = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
        }

        public AddLogSegments_SR( ulong mirrorIdentifier, List<LogSegment_SR> logSegments, JournalRole_SR journalRole )
        {
        	MirrorIdentifier = mirrorIdentifier;
        	LogSegments = logSegments;
        	JournalRole = journalRole;
        }



        /// <summary>
        /// Worked example: identifier 255, no segments and a role whose integer is 2 produce
        /// "&lt;&lt;FF&gt;[]&lt;2&gt;&gt;". Hex digits are uppercase and have no prefix.
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));

        	s.Write("[");
        	for (int i = 0; i < this.LogSegments.Count; i++)
        	{
        		this.LogSegments[i].Serialize(s);
        	}
        	s.Write("]");


			s.Write(string.Format("<{0:X}>", (int)JournalRole));

        	s.Write(">");
        }



        /// <summary>
        /// When the first character equals containerEndChar the method returns false, which lets an
        /// enclosing list loop treat it as the end of its items. Any other first character except
        /// '&lt;' throws FormatException.
        /// </summary>
        public bool Deserialize(System.IO.StreamReader s, char containerEndChar)
        {
        	var buf = new char[2];
        
        	// If the stream is already at its end, Read stores nothing and buf[0] keeps its
        	// initial '\0', so the check below throws.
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

    		// Segments are appended to the existing list rather than replacing it, so an instance
    		// that already holds segments is rejected. That includes one built with a non-empty
    		// list or one deserialized before.
    		if (!(this.LogSegments.Count <= 0))
    		throw new System.FormatException("LogSegments is not empty");


    	    s.Read(buf, 0, 1);
    	    if (buf[0] != '[')
    	    {
    	        throw new System.FormatException("List serialization does not start with '['");
    	    }
    	
    	    // Each LogSegment_SR.Deserialize call is given ']' as its end character, and a false
    	    // return stops the loop after the list's closing bracket has been read.
    	    while(true)
    	    {
    			var field_with_type = new LogSegment_SR();
    			bool isRead = field_with_type.Deserialize(s, ']');

    			if (isRead)
    			{
    			    LogSegments.Add(field_with_type);
    			    
    			}
    			else
    			{
    			    break;
    			}
    		}

        	JournalRole_SR JournalRole_DeserializationTmpVar = JournalRole_SR.JOURNAL_ROLE_FIRST_INVALID;
        	DeserializeEnum<JournalRole_SR>(s, '*', out JournalRole_DeserializationTmpVar);
        	this.JournalRole = JournalRole_DeserializationTmpVar;

        	
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// This is the entry point for a top-level object. It passes '*' as the end character, so a
        /// stream starting with '*' fails with FormatException, as does any other start that is not
        /// '&lt;'.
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
        /// Orders by identifier first, then by segment count so that a shorter list sorts first,
        /// then segment by segment, then by role. The cast throws InvalidCastException when o is of
        /// another type.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	AddLogSegments_SR oo = (AddLogSegments_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;

        	if (this.LogSegments.Count != oo.LogSegments.Count)
        	{
        		return this.LogSegments.Count - oo.LogSegments.Count;
        	}

        	for (int i = 0; i < LogSegments.Count; i++)
        	{
        		r = LogSegments[i].CompareTo(oo.LogSegments[i]);

        		if (r != 0)
        			return r;
        	}

        	r = JournalRole.CompareTo(oo.JournalRole);
        	if (r != 0)
        		return r;


        	return 0;
        }

        /// <summary>
        /// The exact-type check means the cast inside CompareTo always succeeds here.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

        	return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Adds up the field hashes, so reordering the segments does not change the result. This
        /// stays consistent with Equals, because equal objects have equal fields.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();

        	foreach (var item in LogSegments)
        		result += item.GetHashCode();

        	result += JournalRole.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Prints the identifier in decimal, unlike the hex used by Serialize, and appends each
		/// segment's ToString followed by a space.
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("LogSegments=");
            sb.Append("[");
            for (int i = 0; i < LogSegments.Count; i++)
            {
                sb.Append(LogSegments[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");

            sb.Append("JournalRole=");
            sb.Append(JournalRole.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// Appends 0 to 999 random segments to any that are already present, since Random.Next
        /// excludes its upper bound. The role is an int from 0 to 99 cast to JournalRole_SR.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;

        	var LogSegments_random_SetCount = rand.Next(0, 1000);
        	for (int i=0; i < LogSegments_random_SetCount; i++)
        	{
        	    var LogSegments_item = new LogSegment_SR();
        	    LogSegments_item.SetRandom(rand);
        	    LogSegments.Add(LogSegments_item);
        	}
        	
        	this.JournalRole = (JournalRole_SR)rand.Next(0, 100);

        }

	}

}
