/*
 * Represents one listing entry, a string key and a boolean flag, serialized as a quoted string
 * followed by "<1>" or "<0>" inside "<...>". The list-objects response reads and writes these
 * entries one at a time inside its list and relies on Deserialize returning false at the list's
 * ']'.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {
public class DssRepositoryListObjectsEntry_SR : BaseSerializable {

	public DssRepositoryListObjectsEntry_SR() {
		Key = "";
		IsObj = false;
	}

	public DssRepositoryListObjectsEntry_SR(string key, bool isObj ) {
		Key = key;
		IsObj = isObj;
	}


	public string Key { get; protected set; }

	public bool IsObj { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		if (Key.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=Key val=" + Key);
		s.Write("<\"" + Key + "\">");
		// true is written as "<1>" and false as "<0>", so key "a" with IsObj true becomes
		// "<<\"a\"><1>>".
		s.Write(string.Format("<{0:X}>", IsObj? 1 : 0));
		s.Write(">"); // end class
	}

	/// <summary>
	/// The containerEndChar check is what lets the caller's list loop stop; the response passes ']'
	/// here.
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
		string __key = "";
		DeserializeString(s, '*', out __key);
		Key = __key;
		bool __isObj = false;
		DeserializeBool(s, '*', out __isObj);
		IsObj = __isObj;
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
		
		DssRepositoryListObjectsEntry_SR t = (DssRepositoryListObjectsEntry_SR) o;

		// The key decides first; when the keys match, false sorts before true for IsObj.
		ret = Key.CompareTo(t.Key); if (ret != 0) return ret; 
		ret = IsObj.CompareTo(t.IsObj); if (ret != 0) return ret; 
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
		hash += Key.GetHashCode();
		hash += IsObj.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("Key=");
		sb.Append(Key.ToString());
		sb.Append(" ");
		sb.Append("IsObj=");
		sb.Append(IsObj.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		Key = RandomString(rand);
		// rand.Next(0, 2) yields 0 or 1, so IsObj is true or false with equal chance.
		IsObj = (byte) rand.Next(0, 2) != 0;
	}
}
}
