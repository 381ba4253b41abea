/*
 * Carries one page of a listing result: an optional list of entries, an optional iterator handle
 * and a status code. Serialize writes a 0/1 flag before each optional part, each entry as its own
 * "<...>" block between '[' and ']', and the status as hex. Deserialize follows the same order,
 * handing each list element to a new entry object and stopping when that object meets ']'.
 * CompareTo orders by entries, then handle, then status, and Equals, GetHashCode and ToString use
 * the same three fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {

public class DssRepositoryListObjectsRsp_SR : BaseSerializable {

	public DssRepositoryListObjectsRsp_SR() {
		Entries = null;
		IteratorHandle = null;
		ListStatus = ReturnCode_SR.RC__SUCCESS;
	}

	public DssRepositoryListObjectsRsp_SR(List<DssRepositoryListObjectsEntry_SR> entries, string iteratorHandle, ReturnCode_SR listStatus ) {
		Entries = entries;
		IteratorHandle = iteratorHandle;
		ListStatus = listStatus;
	}


	public List<DssRepositoryListObjectsEntry_SR> Entries { get; protected set; }

	public string IteratorHandle { get; protected set; }

	public ReturnCode_SR ListStatus { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		int __isNotNullEntries = (Entries == null)? 0:1;
		s.Write(string.Format("<{0:X}>", __isNotNullEntries));
		if (__isNotNullEntries != 0) {
			s.Write("[");
			for (int i = 0; i < Entries.Count; i++) {
				// Each entry writes its own "<...>" block, so two entries look like
				// "[<<\"a\"><1>><<\"b\"><0>>]".
				Entries[i].Serialize(s);
			}
		    s.Write("]");
		}
		int __isNotNullIteratorHandle = (IteratorHandle == null)? 0:1;
		s.Write(string.Format("<{0:X}>", __isNotNullIteratorHandle));
		if (__isNotNullIteratorHandle != 0) {
			if (IteratorHandle.Contains("\"")) throw new Exception("serializer cannot serialize strings with double quotes (\") member name=IteratorHandle val=" + IteratorHandle);
			s.Write("<\"" + IteratorHandle + "\">");
		}
		// The status goes last, as its int value in hex.
		s.Write(string.Format("<{0:X}>", (int) ListStatus));
		s.Write(">"); // end class
	}

	/// <summary>
	/// Returns false only when the very first character is containerEndChar; otherwise the whole
	/// object must be well formed or a FormatException is thrown.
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
		int __isNotNullEntries;
		DeserializeInt(s, '*', out __isNotNullEntries);
		if (__isNotNullEntries != 0) {
			Entries = new List<DssRepositoryListObjectsEntry_SR>();
			if (Entries.Count > 0) throw new FormatException("Entries is not empty");
			s.Read(c, 0, 1);
			if (c[0] != '[') {
				throw new FormatException("List serialization does not start with '['");
			}
			while(true) {
				// A fresh entry is created on each pass because each entry that is read
				// successfully is kept in the list.
				DssRepositoryListObjectsEntry_SR item = new DssRepositoryListObjectsEntry_SR();
				// Passing ']' makes the entry read return false on the closing bracket, which ends
				// the loop; a list written as "[]" yields an empty, non-null list.
				bool more = item.Deserialize(s, ']');
				if (more) {
				    Entries.Add(item);
				}
				else {
				    break;
				}
			}	
		}
		int __isNotNullIteratorHandle;
		DeserializeInt(s, '*', out __isNotNullIteratorHandle);
		// When the flag is 0 no string follows in the stream, so nothing more is read for the
		// handle.
		if (__isNotNullIteratorHandle != 0) {
			IteratorHandle = "";
			string ___IteratorHandle = "";
			DeserializeString(s, '*', out ___IteratorHandle);
			IteratorHandle = ___IteratorHandle;
		}
		ReturnCode_SR __listStatus = ReturnCode_SR.RC__SUCCESS;
		DeserializeEnum<ReturnCode_SR>(s, '*', out __listStatus);
		ListStatus = __listStatus;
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
		
		DssRepositoryListObjectsRsp_SR t = (DssRepositoryListObjectsRsp_SR) o;

		bool __isNullEntries = (Entries == null);
		bool __tisNullEntries = (t.Entries == null);
		int cmpnull_Entries = __isNullEntries.CompareTo(__tisNullEntries);
		// When exactly one side's list is null, the null side compares greater; for example, this
		// null and other non-null returns 1.
		if (cmpnull_Entries != 0) return cmpnull_Entries;
		if (!__isNullEntries) {
		    if (Entries.Count != t.Entries.Count) {
		        // Lists of different lengths are ordered by length alone; for example, 2 entries
		        // against 5 returns -3.
		        return Entries.Count - t.Entries.Count;
		    }
			for (int i = 0; i < Entries.Count; i++) {
				// With equal counts, entries are compared pair by pair through the entry type's
				// key-then-flag ordering.
				ret = Entries[i].CompareTo(t.Entries[i]);
				if (ret != 0) return ret;
			}
		}
		bool __isNullIteratorHandle = (IteratorHandle == null);
		bool __tisNullIteratorHandle = (t.IteratorHandle == null);
		int cmpnull_IteratorHandle = __isNullIteratorHandle.CompareTo(__tisNullIteratorHandle);
		if (cmpnull_IteratorHandle != 0) return cmpnull_IteratorHandle;
		if (!__isNullIteratorHandle) {
			ret = IteratorHandle.CompareTo(t.IteratorHandle); if (ret != 0) return ret; 
		}
		ret = ListStatus.CompareTo(t.ListStatus); if (ret != 0) return ret; 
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
		// Only the number of entries feeds the hash, not their contents; equal lists have equal
		// counts, so this part agrees with Equals.
		hash += (Entries == null) ? 0 : Entries.Count;
		// The culture-aware string hash pairs with the culture-sensitive string.CompareTo that
		// CompareTo uses for the handle.
		hash += (IteratorHandle == null) ? 0 : StringComparer.CurrentCulture.GetHashCode(IteratorHandle);
		hash += ListStatus.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("Entries=");
		if (Entries == null) {
			sb.Append("NA");
		}
		else {
			sb.Append("[");
			for (int i = 0; i < Entries.Count; i++) {
				// Each entry is shown through its own ToString.
				sb.Append(Entries[i] + " ");
			}
			sb.Append("]");
		}
		sb.Append(" ");
		sb.Append("IteratorHandle=");
		if (IteratorHandle == null) {
			sb.Append("NA");
		}
		else {
			sb.Append(IteratorHandle.ToString());
		}
		sb.Append(" ");
		sb.Append("ListStatus=");
		sb.Append(ListStatus.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		bool __isNotNullEntries = rand.Next(0, int.MaxValue) % 2 != 0;
		if (__isNotNullEntries) {
			Entries = new List<DssRepositoryListObjectsEntry_SR>();
			// Up to 999 random entries are added, each filled by its own SetRandom.
			int lenEntries = rand.Next(0, 1000);
			for (int i = 0; i < lenEntries; i++) {
				DssRepositoryListObjectsEntry_SR val = new DssRepositoryListObjectsEntry_SR();
				val.SetRandom(rand);
				Entries.Add(val);
			}
		}
		else {
			Entries = null;
		}
		bool __isNotNullIteratorHandle = rand.Next(0, int.MaxValue) % 2 != 0;
		if (__isNotNullIteratorHandle) {
			IteratorHandle = "";
			IteratorHandle = RandomString(rand);
		}
		else {
			IteratorHandle = null;
		}
		// The status is any int from 0 to 99 cast to the enum.
		ListStatus = (ReturnCode_SR) rand.Next(0, 100);
	}
}
}
