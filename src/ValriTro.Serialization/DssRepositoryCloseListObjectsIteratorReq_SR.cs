/*
 * Holds a repository id and an iterator handle string and converts them to and from the
 * angle-bracket text form. The id is written as hex and the handle as a double-quoted string.
 * Deserialize reads the fields in the order Serialize writes them, and CompareTo, Equals and
 * GetHashCode all use both fields.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {
public class DssRepositoryCloseListObjectsIteratorReq_SR : BaseSerializable {

	public DssRepositoryCloseListObjectsIteratorReq_SR() {
		RepositoryId = 0;
		IteratorHandle = "";
	}

	public DssRepositoryCloseListObjectsIteratorReq_SR(ulong repositoryId, string iteratorHandle ) {
		RepositoryId = repositoryId;
		IteratorHandle = iteratorHandle;
	}


	public ulong RepositoryId { get; protected set; }

	public string IteratorHandle { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		s.Write(string.Format("<{0:X}>", RepositoryId));
		// Quotes delimit the string on the wire, so a handle containing '"' is refused with an
		// exception before this field is written; the outer '<' and the id are already in the
		// stream by then.
		if (IteratorHandle.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=IteratorHandle val=" + IteratorHandle);
		// Example: id 255 with handle "h1" produces "<<FF><\"h1\">>".
		s.Write("<\"" + IteratorHandle + "\">");
		s.Write(">"); // end class
	}

	public bool Deserialize(StreamReader s, char containerEndChar) {
		char[] c = new char[2];
		s.Read(c, 0, 1);
		if (c[0] == containerEndChar) {
			return false;
		}
		if (c[0] != '<') {
			throw new FormatException("class serialization does not start with '<'");
		}
		ulong __repositoryId = 0;
		DeserializeUlong(s, '*', out __repositoryId);
		RepositoryId = __repositoryId;
		string __iteratorHandle = "";
		DeserializeString(s, '*', out __iteratorHandle);
		IteratorHandle = __iteratorHandle;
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
		
		DssRepositoryCloseListObjectsIteratorReq_SR t = (DssRepositoryCloseListObjectsIteratorReq_SR) o;

		// The id decides first. Handles are compared only when the ids match, using
		// string.CompareTo, which is culture-sensitive.
		ret = RepositoryId.CompareTo(t.RepositoryId); if (ret != 0) return ret; 
		ret = IteratorHandle.CompareTo(t.IteratorHandle); if (ret != 0) return ret; 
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
		hash += RepositoryId.GetHashCode();
		hash += IteratorHandle.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("RepositoryId=");
		sb.Append(RepositoryId.ToString());
		sb.Append(" ");
		sb.Append("IteratorHandle=");
		sb.Append(IteratorHandle.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		RepositoryId = NextUInt64(rand) ;
		IteratorHandle = RandomString(rand);
	}
}
}
