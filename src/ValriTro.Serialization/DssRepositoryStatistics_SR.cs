/*
 * Holds six unsigned 64-bit counters and converts them to and from the angle-bracket text form,
 * each as "<hex>" in a fixed order inside an outer "<...>". Deserialize reads them back in exactly
 * that order, so adding, removing or moving a field means changing Serialize, Deserialize,
 * CompareTo, GetHashCode, ToString and SetRandom together. None of the fields is optional, so
 * unlike the types that carry lists there are no presence flags.
 */
using System;
using System.Text;
using System.IO;

namespace ValriTro.Serialization {
public class DssRepositoryStatistics_SR : BaseSerializable {

	public DssRepositoryStatistics_SR() {
		ShareAllocatedSpaceInMB = 0;
		ShareAvailableSpaceInMB = 0;
		ShareUsedSpaceInMB = 0;
		FolderUsedSpaceInMB = 0;
		FolderUsedSpaceCalcTime = 0;
		FolderUsedSpaceCalcDuration = 0;
	}

	/// <summary>
	/// The arguments map one to one onto the properties, in the same order in which they are
	/// written out; they are stored as given, with no check that they relate to each other.
	/// </summary>
	public DssRepositoryStatistics_SR(ulong shareAllocatedSpaceInMB, ulong shareAvailableSpaceInMB, ulong shareUsedSpaceInMB, ulong folderUsedSpaceInMB, ulong folderUsedSpaceCalcTime, ulong folderUsedSpaceCalcDuration ) {
		ShareAllocatedSpaceInMB = shareAllocatedSpaceInMB;
		ShareAvailableSpaceInMB = shareAvailableSpaceInMB;
		ShareUsedSpaceInMB = shareUsedSpaceInMB;
		FolderUsedSpaceInMB = folderUsedSpaceInMB;
		FolderUsedSpaceCalcTime = folderUsedSpaceCalcTime;
		FolderUsedSpaceCalcDuration = folderUsedSpaceCalcDuration;
	}


	public ulong ShareAllocatedSpaceInMB { get; protected set; }

	public ulong ShareAvailableSpaceInMB { get; protected set; }

	public ulong ShareUsedSpaceInMB { get; protected set; }

	public ulong FolderUsedSpaceInMB { get; protected set; }

	public ulong FolderUsedSpaceCalcTime { get; protected set; }

	public ulong FolderUsedSpaceCalcDuration { get; protected set; }

	public override void Serialize(StreamWriter s) {		
		s.Write("<"); // begin class
		// Values are written in uppercase hex without padding: 1024 becomes "<400>" and 0 becomes
		// "<0>".
		s.Write(string.Format("<{0:X}>", ShareAllocatedSpaceInMB));
		s.Write(string.Format("<{0:X}>", ShareAvailableSpaceInMB));
		s.Write(string.Format("<{0:X}>", ShareUsedSpaceInMB));
		s.Write(string.Format("<{0:X}>", FolderUsedSpaceInMB));
		s.Write(string.Format("<{0:X}>", FolderUsedSpaceCalcTime));
		s.Write(string.Format("<{0:X}>", FolderUsedSpaceCalcDuration));
		// With all six fields at zero, the whole object is "<<0><0><0><0><0><0>>".
		s.Write(">"); // end class
	}

	/// <summary>
	/// The six values are positional and carry no names on the wire, so each value read lands in
	/// whichever property occupies that position here.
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
		ulong __shareAllocatedSpaceInMB = 0;
		DeserializeUlong(s, '*', out __shareAllocatedSpaceInMB);
		ShareAllocatedSpaceInMB = __shareAllocatedSpaceInMB;
		ulong __shareAvailableSpaceInMB = 0;
		DeserializeUlong(s, '*', out __shareAvailableSpaceInMB);
		ShareAvailableSpaceInMB = __shareAvailableSpaceInMB;
		ulong __shareUsedSpaceInMB = 0;
		DeserializeUlong(s, '*', out __shareUsedSpaceInMB);
		ShareUsedSpaceInMB = __shareUsedSpaceInMB;
		ulong __folderUsedSpaceInMB = 0;
		DeserializeUlong(s, '*', out __folderUsedSpaceInMB);
		FolderUsedSpaceInMB = __folderUsedSpaceInMB;
		ulong __folderUsedSpaceCalcTime = 0;
		DeserializeUlong(s, '*', out __folderUsedSpaceCalcTime);
		FolderUsedSpaceCalcTime = __folderUsedSpaceCalcTime;
		ulong __folderUsedSpaceCalcDuration = 0;
		DeserializeUlong(s, '*', out __folderUsedSpaceCalcDuration);
		FolderUsedSpaceCalcDuration = __folderUsedSpaceCalcDuration;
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
		
		DssRepositoryStatistics_SR t = (DssRepositoryStatistics_SR) o;

		// Fields are compared in declaration order and the first difference decides. For example,
		// equal allocated space but available space of 5 against 7 returns a negative value
		// without looking further.
		ret = ShareAllocatedSpaceInMB.CompareTo(t.ShareAllocatedSpaceInMB); if (ret != 0) return ret; 
		ret = ShareAvailableSpaceInMB.CompareTo(t.ShareAvailableSpaceInMB); if (ret != 0) return ret; 
		ret = ShareUsedSpaceInMB.CompareTo(t.ShareUsedSpaceInMB); if (ret != 0) return ret; 
		ret = FolderUsedSpaceInMB.CompareTo(t.FolderUsedSpaceInMB); if (ret != 0) return ret; 
		ret = FolderUsedSpaceCalcTime.CompareTo(t.FolderUsedSpaceCalcTime); if (ret != 0) return ret; 
		ret = FolderUsedSpaceCalcDuration.CompareTo(t.FolderUsedSpaceCalcDuration); if (ret != 0) return ret; 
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
		// The six field hashes are added together, so the sum does not depend on which field holds
		// which value, and swapping two fields' values leaves the hash unchanged.
		hash += ShareAllocatedSpaceInMB.GetHashCode();
		hash += ShareAvailableSpaceInMB.GetHashCode();
		hash += ShareUsedSpaceInMB.GetHashCode();
		hash += FolderUsedSpaceInMB.GetHashCode();
		hash += FolderUsedSpaceCalcTime.GetHashCode();
		hash += FolderUsedSpaceCalcDuration.GetHashCode();
		return hash;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		
		sb.Append("ShareAllocatedSpaceInMB=");
		// ToString shows the values in decimal, unlike the hex that Serialize writes.
		sb.Append(ShareAllocatedSpaceInMB.ToString());
		sb.Append(" ");
		sb.Append("ShareAvailableSpaceInMB=");
		sb.Append(ShareAvailableSpaceInMB.ToString());
		sb.Append(" ");
		sb.Append("ShareUsedSpaceInMB=");
		sb.Append(ShareUsedSpaceInMB.ToString());
		sb.Append(" ");
		sb.Append("FolderUsedSpaceInMB=");
		sb.Append(FolderUsedSpaceInMB.ToString());
		sb.Append(" ");
		sb.Append("FolderUsedSpaceCalcTime=");
		sb.Append(FolderUsedSpaceCalcTime.ToString());
		sb.Append(" ");
		sb.Append("FolderUsedSpaceCalcDuration=");
		sb.Append(FolderUsedSpaceCalcDuration.ToString());
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

	public override void SetRandom(System.Random rand) {
		// Each counter is drawn separately through NextUInt64, so the values bear no relation to
		// one another.
		ShareAllocatedSpaceInMB = NextUInt64(rand) ;
		ShareAvailableSpaceInMB = NextUInt64(rand) ;
		ShareUsedSpaceInMB = NextUInt64(rand) ;
		FolderUsedSpaceInMB = NextUInt64(rand) ;
		FolderUsedSpaceCalcTime = NextUInt64(rand) ;
		FolderUsedSpaceCalcDuration = NextUInt64(rand) ;
	}
}
}
