/*
 * Wraps a single data pool id and converts it to and from the angle-bracket text form, where it
 * appears as one hex value; for example, 4096 becomes "<<1000>>". Deserialize accepts only that
 * shape, and equality, ordering and the hash all come from the id alone.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {
public class DssStopDataPoolGarbageCollectionReq_SR : BaseSerializable {

	public DssStopDataPoolGarbageCollectionReq_SR() {
		DataPoolId = 0;
	}

	public DssStopDataPoolGarbageCollectionReq_SR(ulong dataPoolId ) {
		DataPoolId = dataPoolId;
	}


	public ulong DataPoolId { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		s.Write(string.Format("<{0:X}>", DataPoolId));
		s.Write(">"); // end class
	}

	/// <summary>
	/// A first character equal to containerEndChar returns false, which the public overload turns
	/// into a FormatException.
	/// </summary>
	public bool Deserialize(StreamReader s, char containerEndChar) {
		char[] c = new char[2];
		s.Read(c, 0, 1);
		if (c[0] == containerEndChar) {
			return false;
		}
		if (c[0] != '<') {
			throw new FormatException("class serialization does not start with '<'");
		}
		ulong __dataPoolId = 0;
		DeserializeUlong(s, '*', out __dataPoolId);
		DataPoolId = __dataPoolId;
		s.Read(c, 0, 1);
		if (c[0] != '>') {
			throw new FormatException("class serialization does not end with '>'");
		}
		return true;
	}

	public override void Deserialize(StreamReader s) {
		if (!Deserialize(s, '*')) {
			throw new FormatException("main class deserialization failed");
		}
	}

	public override int CompareTo(Object o) {
		int ret;
		
		DssStopDataPoolGarbageCollectionReq_SR t = (DssStopDataPoolGarbageCollectionReq_SR) o;

		ret = DataPoolId.CompareTo(t.DataPoolId); if (ret != 0) return ret; 
		return 0;
	}

	public override bool Equals(object obj) {
		if (obj == null || GetType() != obj.GetType()) {
			return false;
		} 
		return CompareTo(obj) == 0;
	}

	public override int GetHashCode() {
		int hash = 0;
		hash += DataPoolId.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("DataPoolId=");
		sb.Append(DataPoolId.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		// The id is the only field, so this one call randomizes the whole object.
		DataPoolId = NextUInt64(rand) ;
	}
}
}
