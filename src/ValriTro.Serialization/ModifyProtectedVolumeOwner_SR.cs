/*
 * Holds a list of volume identifiers and an owner flag, and converts them to and from bracketed
 * text. Serialize writes '<', then '[' followed by each identifier as hex in angle brackets and
 * ']', then the flag as <1> or <0>, then '>'. Deserialize reads that layout back and stops the
 * list when the item reader returns false. CompareTo, Equals and GetHashCode use both fields, and
 * SetRandom appends random identifiers and picks a random flag.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace ValriTro.Serialization
{

    public class ModifyProtectedVolumeOwner_SR : BaseSerializable
    {
        public List<ulong> VolumeIdentifiers { get; protected set; }

        public Boolean IsOwner { get; protected set; }



        public ModifyProtectedVolumeOwner_SR()
        {
        	VolumeIdentifiers = new List<ulong>();
        	IsOwner = false;
        }

        /// <summary>
        /// Keeps the caller's list reference, so later changes to that list are seen here. A
        /// non-empty list also makes a later Deserialize on this instance throw.
        /// </summary>
        public ModifyProtectedVolumeOwner_SR( List<ulong> volumeIdentifiers, Boolean isOwner )
        {
        	VolumeIdentifiers = volumeIdentifiers;
        	IsOwner = isOwner;
        }



        /// <summary>
        /// Worked example: identifiers 10 and 4096 with IsOwner true produce
        /// "&lt;[&lt;A&gt;&lt;1000&gt;]&lt;1&gt;&gt;". An empty list gives "&lt;[]&lt;0&gt;&gt;"
        /// when the flag is false.
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	

        	s.Write("[");
        	foreach (var i in this.VolumeIdentifiers)
        	{
				s.Write(string.Format("<{0:X}>", i));
        	}
        	s.Write("]");


			s.Write(string.Format("<{0:X}>", IsOwner ? 1 : 0));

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

    		// Identifiers are appended to the existing list, so the list must start empty.
    		if (!(this.VolumeIdentifiers.Count <= 0))
    		throw new System.FormatException("VolumeIdentifiers is not empty");


    	    s.Read(buf, 0, 1);
    	    if (buf[0] != '[')
    	    {
    	        throw new System.FormatException("List serialization does not start with '['");
    	    }
    	
    	    while(true)
    	    {
    			ulong field_with_type;
    			// Each item is read with ']' as the end character, the same convention as
    			// Deserialize(s, containerEndChar). A false return ends the loop.
    			bool isRead = DeserializeUlong(s, ']', out field_with_type);

    			if (isRead)
    			{
    			    VolumeIdentifiers.Add(field_with_type);
    			    
    			}
    			else
    			{
    			    break;
    			}
    		}

        	System.Boolean IsOwner_DeserializationTmpVar = false;
        	DeserializeBool(s, '*', out IsOwner_DeserializationTmpVar);
        	this.IsOwner = IsOwner_DeserializationTmpVar;

        	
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
        /// Compares list lengths first, so a shorter list sorts first, then compares identifiers
        /// pairwise, then the flag, where false sorts before true. A foreign type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	ModifyProtectedVolumeOwner_SR oo = (ModifyProtectedVolumeOwner_SR)o;


        	if (this.VolumeIdentifiers.Count != oo.VolumeIdentifiers.Count)
        	{
        		return this.VolumeIdentifiers.Count - oo.VolumeIdentifiers.Count;
        	}

        	for (int i = 0; i < VolumeIdentifiers.Count; i++)
        	{
        		r = VolumeIdentifiers[i].CompareTo(oo.VolumeIdentifiers[i]);

        		if (r != 0)
        			return r;
        	}

        	r = IsOwner.CompareTo(oo.IsOwner);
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
        /// Adds up the identifier hashes, so their order does not affect the result, then adds the
        /// flag's hash.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	foreach (var item in VolumeIdentifiers)
        		result += item.GetHashCode();

        	result += IsOwner.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Writes the identifiers in decimal, each followed by a space, for example
		/// "&lt;VolumeIdentifiers=[10 4096 ] IsOwner=True &gt;".
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("VolumeIdentifiers=");
            sb.Append("[");
            for (int i = 0; i < VolumeIdentifiers.Count; i++)
            {
                sb.Append(VolumeIdentifiers[i] + " ");
            }
            sb.Append("]");
            sb.Append(" ");

            sb.Append("IsOwner=");
            sb.Append(IsOwner.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// Appends 0 to 999 identifiers to any already present. The flag is true when Next(0, 2)
        /// returns 1.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	var VolumeIdentifiers_random_SetCount = rand.Next(0, 1000);
        	for (int i=0; i < VolumeIdentifiers_random_SetCount; i++)
        	{
        	    ulong VolumeIdentifiers_item = 0;
        	    VolumeIdentifiers_item = BaseSerializable.NextUInt64(rand);
        	    VolumeIdentifiers.Add(VolumeIdentifiers_item);
        	}
        	
        	this.IsOwner = (rand.Next(0, 2) != 0);

        }

	}

}
