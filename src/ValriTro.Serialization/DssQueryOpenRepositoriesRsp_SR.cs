/*
 * Carries a list of repository ids that may be null, plus a status code, and turns them into a
 * bracketed text form and back. Serialize writes each field as "<hex>" inside an outer "<...>",
 * with a 0/1 presence flag before the list. Deserialize reads the same tokens in the same order,
 * so the two must change together. CompareTo orders the fields one by one, Equals and GetHashCode
 * build on the same fields, and SetRandom fills in random values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {

public class DssQueryOpenRepositoriesRsp_SR : BaseSerializable {

	public DssQueryOpenRepositoriesRsp_SR() {
		RepositoryIds = null;
		QueryStatus = ReturnCode_SR.RC__SUCCESS;
	}

	public DssQueryOpenRepositoriesRsp_SR(List<ulong> repositoryIds, ReturnCode_SR queryStatus ) {
		RepositoryIds = repositoryIds;
		QueryStatus = queryStatus;
	}


	public List<ulong> RepositoryIds { get; protected set; }

	public ReturnCode_SR QueryStatus { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		// The flag lets a reader tell a null list from an empty one: null gives "<0>", while an
		// empty list gives "<1>[]".
		int __isNotNullRepositoryIds = (RepositoryIds == null)? 0:1;
		s.Write(string.Format("<{0:X}>", __isNotNullRepositoryIds));
		if (__isNotNullRepositoryIds != 0) {
			s.Write("[");
			for (int i = 0; i < RepositoryIds.Count; i++) {
				// Ids are written in uppercase hex with nothing between them but the angle
				// brackets, so ids 1 and 26 become "[<1><1A>]".
				s.Write(string.Format("<{0:X}>", RepositoryIds[i]));
			}
		    s.Write("]");
		}
		// The status is written as its underlying int value in hex, which DeserializeEnum reads
		// back into the enum.
		s.Write(string.Format("<{0:X}>", (int) QueryStatus));
		s.Write(">"); // end class
	}

	/// <summary>
	/// Returns false without reading further when the first character is containerEndChar, which is
	/// how an enclosing list loop detects its closing ']'. Any other first character must be '&lt;'
	/// or a FormatException is thrown.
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
		int __isNotNullRepositoryIds;
		DeserializeInt(s, '*', out __isNotNullRepositoryIds);
		if (__isNotNullRepositoryIds != 0) {
			RepositoryIds = new List<ulong>();
			if (RepositoryIds.Count > 0) throw new FormatException("RepositoryIds is not empty");
			s.Read(c, 0, 1);
			if (c[0] != '[') {
				throw new FormatException("List serialization does not start with '['");
			}
			while(true) {
				ulong item = 0;
				// Passing ']' makes the read return false when it meets the list's closing
				// bracket, which ends the loop after the last id.
				bool more = DeserializeUlong(s, ']', out item);
				if (more) {
				    RepositoryIds.Add(item);
				}
				else {
				    break;
				}
			}	
		}
		ReturnCode_SR __queryStatus = ReturnCode_SR.RC__SUCCESS;
		DeserializeEnum<ReturnCode_SR>(s, '*', out __queryStatus);
		QueryStatus = __queryStatus;
		s.Read(c, 0, 1);
		if (c[0] != '>') {
			throw new FormatException("class serialization does not end with '>'");
		}
		return true;
	}

	/// <summary>
	/// '*' is passed as the end character, so a stream that begins with '*' is reported as a format
	/// error rather than as an empty object.
	/// </summary>
	public override void Deserialize(StreamReader s) {
		if (!Deserialize(s, '*')) {
			throw new FormatException("main class deserialization failed");
		}
	}

	public override int CompareTo(Object o) {
		int ret;
		
		DssQueryOpenRepositoriesRsp_SR t = (DssQueryOpenRepositoriesRsp_SR) o;

		bool __isNullRepositoryIds = (RepositoryIds == null);
		bool __tisNullRepositoryIds = (t.RepositoryIds == null);
		// bool orders false before true, so when only this list is null the result is 1 and null
		// lists sort after non-null ones.
		int cmpnull_RepositoryIds = __isNullRepositoryIds.CompareTo(__tisNullRepositoryIds);
		if (cmpnull_RepositoryIds != 0) return cmpnull_RepositoryIds;
		if (!__isNullRepositoryIds) {
		    if (RepositoryIds.Count != t.RepositoryIds.Count) {
		        // A shorter list sorts first whatever its contents; only lists of equal length are
		        // compared element by element.
		        return RepositoryIds.Count - t.RepositoryIds.Count;
		    }
			for (int i = 0; i < RepositoryIds.Count; i++) {
				ret = RepositoryIds[i].CompareTo(t.RepositoryIds[i]);
				if (ret != 0) return ret;
			}
		}
		ret = QueryStatus.CompareTo(t.QueryStatus); if (ret != 0) return ret; 
		return 0;
	}

	public override bool Equals(object obj) {
		// The exact type check runs first, so the cast inside CompareTo never sees another type.
		if (obj == null || GetType() != obj.GetType()) {
			return false;
		} 
		return CompareTo(obj) == 0;
	}

	public override int GetHashCode() {
		int hash = 0;
		if (RepositoryIds != null) {
			foreach (ulong id in RepositoryIds) {
				// Multiplying by 31 before each add makes the hash depend on order, so [1,2] and
				// [2,1] generally hash differently; unchecked lets the product wrap instead of
				// throwing.
				hash = unchecked(hash * 31 + id.GetHashCode());
			}
		}
		hash += QueryStatus.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("RepositoryIds=");
		if (RepositoryIds == null) {
			sb.Append("NA");
		}
		else {
			sb.Append("[");
			for (int i = 0; i < RepositoryIds.Count; i++) {
				sb.Append(RepositoryIds[i] + " ");
			}
			sb.Append("]");
		}
		sb.Append(" ");
		sb.Append("QueryStatus=");
		sb.Append(QueryStatus.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		// About half the time the list stays null; otherwise it gets 0 to 999 random ids, since
		// the upper bound of Next is exclusive.
		bool __isNotNullRepositoryIds = rand.Next(0, int.MaxValue) % 2 != 0;
		if (__isNotNullRepositoryIds) {
			RepositoryIds = new List<ulong>();
			int lenRepositoryIds = rand.Next(0, 1000);
			for (int i = 0; i < lenRepositoryIds; i++) {
				ulong val = 0;
				val = NextUInt64(rand) ;
				RepositoryIds.Add(val);
			}
		}
		else {
			RepositoryIds = null;
		}
		// Any int from 0 to 99 is cast to the enum.
		QueryStatus = (ReturnCode_SR) rand.Next(0, 100);
	}
}
}
