/*
 * Pairs a mirror identifier with a MirrorSettingsV2_SR object and converts the pair to and from
 * bracketed text. Serialize writes '<', the identifier in hex inside angle brackets, the settings
 * through their own Serialize, then '>'. Deserialize reads them back in that order and hands the
 * settings part to MirrorSettingsV2_SR.Deserialize with end character '*'. Comparison, equality
 * and hashing combine the identifier with the settings, and SetRandom randomizes both.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class ModifyMirrorV2_SR : BaseSerializable
    {
        public ulong MirrorIdentifier { get; protected set; }

        public MirrorSettingsV2_SR MirrorSettingsV2 { get; protected set; }



        /// <summary>
        /// Creates a settings object so that Serialize, CompareTo, GetHashCode and SetRandom have
        /// something to call into.
        /// </summary>
        public ModifyMirrorV2_SR()
        {
        	MirrorIdentifier = 0;
        	MirrorSettingsV2 = new  MirrorSettingsV2_SR();
        }

        /// <summary>
        /// Keeps the given settings reference rather than a copy. If null is passed, later calls
        /// that use the settings throw NullReferenceException.
        /// </summary>
        public ModifyMirrorV2_SR( ulong mirrorIdentifier, MirrorSettingsV2_SR mirrorSettingsV2 )
        {
        	MirrorIdentifier = mirrorIdentifier;
        	MirrorSettingsV2 = mirrorSettingsV2;
        }



        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	
			s.Write(string.Format("<{0:X}>", MirrorIdentifier));

        	this.MirrorSettingsV2.Serialize(s);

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

        	// A new settings object is filled and then assigned, so the previous settings are
        	// replaced rather than modified.
        	MirrorSettingsV2_SR MirrorSettingsV2_DeserializationTmpVar = new MirrorSettingsV2_SR();
        	MirrorSettingsV2_DeserializationTmpVar.Deserialize(s, '*');
        	this.MirrorSettingsV2 = MirrorSettingsV2_DeserializationTmpVar;

        	
        	// Only read after the nested settings text, so that text must end right before this
        	// object's closing '>'.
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
        /// The identifier decides first, and the settings' own CompareTo breaks ties. A foreign
        /// type throws InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	ModifyMirrorV2_SR oo = (ModifyMirrorV2_SR)o;

        	
        	r = MirrorIdentifier.CompareTo(oo.MirrorIdentifier);
        	if (r != 0)
        		return r;

        	r = MirrorSettingsV2.CompareTo(oo.MirrorSettingsV2);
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
        /// The hash is the identifier hash plus the settings hash, so it depends on
        /// MirrorSettingsV2_SR.GetHashCode agreeing with its CompareTo.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += MirrorIdentifier.GetHashCode();

        	result += MirrorSettingsV2.GetHashCode();


        	return result;
        }

        
		
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("MirrorIdentifier=");
            sb.Append(MirrorIdentifier.ToString());
            sb.Append(" ");

            sb.Append("MirrorSettingsV2=");
            sb.Append(MirrorSettingsV2.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// Randomizes the existing settings object in place rather than replacing it.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	ulong MirrorIdentifier_RandTmpVar = 0;
        	MirrorIdentifier_RandTmpVar = BaseSerializable.NextUInt64(rand);
        	this.MirrorIdentifier = MirrorIdentifier_RandTmpVar;

        	
        	this.MirrorSettingsV2.SetRandom(rand);

        }

	}

}
