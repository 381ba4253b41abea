/*
 * Pairs a mirror identifier with a MirrorSettings_SR object and converts them to and from
 * bracketed text. Serialize emits '<', the identifier as hex in angle brackets, the settings' own
 * serialized form, and a final '>'. Deserialize consumes those pieces in the same order,
 * delegating the middle part to MirrorSettings_SR.Deserialize with '*' as the end character.
 * CompareTo, Equals and GetHashCode combine both fields, and SetRandom randomizes both.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class ModifyMirror_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public MirrorSettings_SR MirrorSettings { get; protected set; }



        /// <summary>
        /// A default settings object is created so that the members calling into MirrorSettings
        /// always have an instance.
        /// </summary>
        public ModifyMirror_SR()
        {
        	MirrorIdentifier = 0;
        	MirrorSettings = new  MirrorSettings_SR();
        }

        /// <summary>
        /// Stores the caller's settings reference as is. A null argument makes later calls on
        /// MirrorSettings throw NullReferenceException.
        /// </summary>
        public ModifyMirror_SR( ulong mirrorIdentifier, MirrorSettings_SR mirrorSettings )
        {
        	MirrorIdentifier = mirrorIdentifier;
        	MirrorSettings = mirrorSettings;
        }



        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));

        	this.MirrorSettings.Serialize(s);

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

        	// Builds and fills a fresh settings object, then replaces the current one with it.
        	MirrorSettings_SR MirrorSettings_DeserializationTmpVar = new MirrorSettings_SR();
        	MirrorSettings_DeserializationTmpVar.Deserialize(s, '*');
        	this.MirrorSettings = MirrorSettings_DeserializationTmpVar;

        	
        	// The nested settings must end exactly before this closing '>', otherwise
        	// FormatException is thrown.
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
        /// Sorts by identifier, then by MirrorSettings_SR.CompareTo. Passing another type throws
        /// InvalidCastException.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	ModifyMirror_SR oo = (ModifyMirror_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;

        	r = MirrorSettings.CompareTo(oo.MirrorSettings);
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
        /// Adds the two field hashes, so the result is only consistent with Equals if the settings'
        /// hash agrees with their comparison.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();

        	result += MirrorSettings.GetHashCode();


        	return result;
        }

        
		
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorSettings=");
            sb.Append(MirrorSettings.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// The settings object is randomized in place instead of being recreated.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;

        	
        	this.MirrorSettings.SetRandom(rand);

        }

	}

}
