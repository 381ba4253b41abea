/*
 * Describes a listing request made of a key prefix object, a maximum entry count and an optional
 * iterator handle. Serialize nests the prefix's own serialized form, then writes the count as hex
 * and a 0/1 flag before the handle. Deserialize reads these back in the same order and builds a
 * fresh prefix object. CompareTo orders by prefix, then count, then handle, and SetRandom
 * randomizes each part.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {
public class DssRepositoryListObjectsReq_SR : BaseSerializable {

	public DssRepositoryListObjectsReq_SR() {
		// The default instance gets a prefix object, so Serialize, CompareTo and SetRandom, which
		// all call into KeyPrefix, have one to work with.
		KeyPrefix = new RepPath_SR();
		MaxEntries = 0;
		// A null handle is written as just "<0>", with no string after it.
		IteratorHandle = null;
	}

	public DssRepositoryListObjectsReq_SR(RepPath_SR keyPrefix, ulong maxEntries, string iteratorHandle ) {
		KeyPrefix = keyPrefix;
		MaxEntries = maxEntries;
		IteratorHandle = iteratorHandle;
	}


	public RepPath_SR KeyPrefix { get; protected set; }

	public ulong MaxEntries { get; protected set; }

	public string IteratorHandle { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		// The prefix writes its own bracketed text inline, with no separator, between this
		// object's '<' and the count.
		KeyPrefix.Serialize(s);
		s.Write(string.Format("<{0:X}>", MaxEntries));
		int __isNotNullIteratorHandle = (IteratorHandle == null)? 0:1;
		// Example: MaxEntries 16 with handle "x" gives "<10><1><\"x\">" after the prefix.
		s.Write(string.Format("<{0:X}>", __isNotNullIteratorHandle));
		if (__isNotNullIteratorHandle != 0) {
			if (IteratorHandle.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=IteratorHandle val=" + IteratorHandle);
			s.Write("<\"" + IteratorHandle + "\">");
		}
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
		RepPath_SR __keyPrefix = new RepPath_SR();
		// The prefix is a single nested value rather than a list item, so it is given '*' instead
		// of ']'.
		__keyPrefix.Deserialize(s, '*');
		KeyPrefix = __keyPrefix;
		ulong __maxEntries = 0;
		DeserializeUlong(s, '*', out __maxEntries);
		MaxEntries = __maxEntries;
		int __isNotNullIteratorHandle;
		DeserializeInt(s, '*', out __isNotNullIteratorHandle);
		if (__isNotNullIteratorHandle != 0) {
			IteratorHandle = "";
			string ___IteratorHandle = "";
			DeserializeString(s, '*', out ___IteratorHandle);
			IteratorHandle = ___IteratorHandle;
		}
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
		
		DssRepositoryListObjectsReq_SR t = (DssRepositoryListObjectsReq_SR) o;

		ret = KeyPrefix.CompareTo(t.KeyPrefix); if (ret != 0) return ret; 
		ret = MaxEntries.CompareTo(t.MaxEntries); if (ret != 0) return ret; 
		bool __isNullIteratorHandle = (IteratorHandle == null);
		bool __tisNullIteratorHandle = (t.IteratorHandle == null);
		// A null handle sorts after a non-null one, because true compares above false.
		int cmpnull_IteratorHandle = __isNullIteratorHandle.CompareTo(__tisNullIteratorHandle);
		if (cmpnull_IteratorHandle != 0) return cmpnull_IteratorHandle;
		if (!__isNullIteratorHandle) {
			ret = IteratorHandle.CompareTo(t.IteratorHandle); if (ret != 0) return ret; 
		}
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
		hash += KeyPrefix.GetHashCode();
		hash += MaxEntries.GetHashCode();
		// A null handle adds nothing to the hash.
		if (IteratorHandle != null) hash += IteratorHandle.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("KeyPrefix=");
		sb.Append(KeyPrefix.ToString());
		sb.Append(" ");
		sb.Append("MaxEntries=");
		sb.Append(MaxEntries.ToString());
		sb.Append(" ");
		sb.Append("IteratorHandle=");
		if (IteratorHandle == null) {
			sb.Append("NA");
		}
		else {
			sb.Append(IteratorHandle.ToString());
		}
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		// This randomizes the RepPath_SR instance already held in KeyPrefix in place rather than
		// creating a new one.
		KeyPrefix.SetRandom(rand);
		MaxEntries = NextUInt64(rand) ;
		// The handle is left null about half the time.
		bool __isNotNullIteratorHandle = rand.Next(0, int.MaxValue) % 2 != 0;
		if (__isNotNullIteratorHandle) {
			IteratorHandle = "";
			IteratorHandle = RandomString(rand);
		}
		else {
			IteratorHandle = null;
		}
	}
}
}
