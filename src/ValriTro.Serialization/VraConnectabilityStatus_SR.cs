/*
 * Holds a driver status and a connection refusal reason, both enums, and converts them to and from
 * bracketed text. Serialize writes '<', then each enum's integer value as hex inside angle
 * brackets, then '>'. Deserialize reads both values back in that order through DeserializeEnum.
 * CompareTo orders by driver status and then by refusal reason, Equals reuses that ordering,
 * GetHashCode adds the two hashes, and SetRandom assigns random integers cast to the two enums.
 */
using System;
using System.Text;

namespace ValriTro.Serialization
{

    public class VraConnectabilityStatus_SR : BaseSerializable
    {
        public VraDriverStatus_SR VraDriverStatus { get; protected set; }

        public ConnectionRefuseReason_SR ConnectionRefuseReason { get; protected set; }



        /// <summary>
        /// The default state is DRIVER_STATUS_UNKNOWN with NotRefused as the reason. The same two
        /// values seed the temporaries in Deserialize.
        /// </summary>
        public VraConnectabilityStatus_SR()
        {
        	VraDriverStatus = VraDriverStatus_SR.DRIVER_STATUS_UNKNOWN;
        	ConnectionRefuseReason = ConnectionRefuseReason_SR.NotRefused;
        }

        public VraConnectabilityStatus_SR( VraDriverStatus_SR vraDriverStatus, ConnectionRefuseReason_SR connectionRefuseReason )
        {
        	VraDriverStatus = vraDriverStatus;
        	ConnectionRefuseReason = connectionRefuseReason;
        }



        /// <summary>
        /// Worked example: a driver status whose integer is 10 and a reason whose integer is 1
        /// produce "&lt;&lt;A&gt;&lt;1&gt;&gt;".
        /// </summary>
        public override void Serialize(System.IO.StreamWriter s)
        {
        	s.Write("<");
        	

			s.Write(string.Format("<{0:X}>", (int)VraDriverStatus));


			s.Write(string.Format("<{0:X}>", (int)ConnectionRefuseReason));

        	s.Write(">");
        }



        /// <summary>
        /// Returns false when the first character is containerEndChar, so an enclosing list can
        /// stop. Otherwise it requires '&lt;', reads both enums with '*' as their end character,
        /// and requires a closing '&gt;'.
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

        	VraDriverStatus_SR VraDriverStatus_DeserializationTmpVar = VraDriverStatus_SR.DRIVER_STATUS_UNKNOWN;
        	DeserializeEnum<VraDriverStatus_SR>(s, '*', out VraDriverStatus_DeserializationTmpVar);
        	this.VraDriverStatus = VraDriverStatus_DeserializationTmpVar;

        	ConnectionRefuseReason_SR ConnectionRefuseReason_DeserializationTmpVar = ConnectionRefuseReason_SR.NotRefused;
        	DeserializeEnum<ConnectionRefuseReason_SR>(s, '*', out ConnectionRefuseReason_DeserializationTmpVar);
        	this.ConnectionRefuseReason = ConnectionRefuseReason_DeserializationTmpVar;

        	
        	// At end of stream buf[0] keeps the '<' read earlier, so truncated input throws here.
        	s.Read(buf, 0, 1);
        	if (buf[0] != '>')
        	{
    	        throw new System.FormatException("class serialization does not end with '>'");
        	}
        
        	return true;
        }


        /// <summary>
        /// Passes '*' as the end character, and a stream starting with '*' ends in FormatException.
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
        /// Enum CompareTo compares the underlying integer values, so the order follows the numbers
        /// that Serialize writes. A foreign type throws InvalidCastException at the cast.
        /// </summary>
        public override int CompareTo(Object o)
        {
        	int r;
        
        	VraConnectabilityStatus_SR oo = (VraConnectabilityStatus_SR)o;

        	
        	r = VraDriverStatus.CompareTo(oo.VraDriverStatus);
        	if (r != 0)
        		return r;

        	r = ConnectionRefuseReason.CompareTo(oo.ConnectionRefuseReason);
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
        /// Adds the two enum hashes, so two objects equal under CompareTo hash the same.
        /// </summary>
        public override int GetHashCode()
        {
        	int result = 0;

        	
        	result += VraDriverStatus.GetHashCode();

        	result += ConnectionRefuseReason.GetHashCode();


        	return result;
        }

        
		
		/// <summary>
		/// Prints both enums by their ToString names, not the hex integers used by Serialize.
		/// </summary>
		public override String ToString()
		{
            var sb = new StringBuilder();
            sb.Append("<");


            sb.Append("VraDriverStatus=");
            sb.Append(VraDriverStatus.ToString());
            sb.Append(" ");

            sb.Append("ConnectionRefuseReason=");
            sb.Append(ConnectionRefuseReason.ToString());
            sb.Append(" ");

            sb.Append(">");

            
            return sb.ToString();
		}


        /// <summary>
        /// Each field gets an int from 0 to 99, since Random.Next excludes 100, cast directly to
        /// its enum type.
        /// </summary>
        public override void SetRandom(Random rand)
        {
        	
        	
        	this.VraDriverStatus = (VraDriverStatus_SR)rand.Next(0, 100);

        	this.ConnectionRefuseReason = (ConnectionRefuseReason_SR)rand.Next(0, 100);

        }

	}

}
