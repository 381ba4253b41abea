/*
 * Carries a read result made of a return-code enum and an optional byte array, and converts it to
 * and from the bracketed text format. The enum travels as its integer value in hex, followed by a
 * presence flag and, only for a non-null array, a bracketed length and the bytes. Deserialize
 * reads the same sequence and rejects any missing bracket with a FormatException. Comparison,
 * equality and hashing all use both fields, with the return code deciding first.
 */
namespace ValriTro.Serialization
{

using System;
using System.IO;
using System.Text;

public class DssRepositoryReadObjectRsp_SR : BaseSerializable
{
	public ReturnCode_SR ReadStatus { get; protected set; }
	public byte[] Data { get; protected set; }

	public DssRepositoryReadObjectRsp_SR() {
		this.ReadStatus = ReturnCode_SR.RC__SUCCESS;
		this.Data = null;
	}

	public DssRepositoryReadObjectRsp_SR(ReturnCode_SR readStatus, byte[] data) {
		this.ReadStatus = readStatus;
		this.Data = data;
	}

	public override void Serialize(StreamWriter s) {
		// The return code is written as its underlying integer, so a value of 10 appears as <A>.
		// The text therefore depends on the enum's numeric values, not on member names.
		s.Write("<");
		// 1. serialize 'readStatus' of type 'ReturnCode_SR'
		s.Write(String.Format("<{0:X}>", (int)ReadStatus));
		// 2. serialize 'data' of type 'byte[]'
		int hasDataValue = (this.Data != null ? 1 : 0);
		s.Write(String.Format("<{0:X}>", hasDataValue));
		if (hasDataValue != 0)
		{
			s.Write("[");
			s.Write(String.Format("<{0:X}>", this.Data.Length));
			SerializeByteArray(s, this.Data);
			s.Write("]");
		}
		s.Write(">");
	}

public bool Deserialize(StreamReader s, char containerEndChar) {
	char[] buffer = new char[2];
	s.Read(buffer, 0, 1);
	// A leading container end character means no object follows and yields false. The
	// parameterless-end overload below treats that as a failed read.
	if (buffer[0] == containerEndChar) return false;
	if (buffer[0] != '<') throw new System.FormatException("class serialization does not start with '<'");
	// 1. deserialize 'readStatus' of type 'ReturnCode_SR'
	ReturnCode_SR readStatus = ReturnCode_SR.RC__SUCCESS;
	DeserializeEnum(s, '*', out readStatus);
	this.ReadStatus = readStatus;
	// 2. deserialize 'data' of type 'byte[]'
	int hasData;
	DeserializeInt(s, '*', out hasData);
	// A zero flag leaves Data untouched. An instance that already held an array keeps that array
	// after reading a null-data record.
	if (hasData != 0)
	{
		this.Data = new byte[0];
		s.Read(buffer, 0, 1);
		if (buffer[0] != '[') throw new System.FormatException("List serialization does not start with '['");
		// read datalength
		int dataLength;
		// The length is parsed with ']' as the end marker. If DeserializeInt reports failure, the
		// read aborts before any array is allocated.
		if (! DeserializeInt(s, ']', out dataLength)) throw new System.Exception("Unexpected byte array length format");
		this.Data = new byte[dataLength];
		DeserializeToByteArray(s, this.Data);
		s.Read(buffer, 0, 1);
		if (buffer[0] != ']') throw new System.FormatException("List serialization does not end with ']'");
	}
	s.Read(buffer, 0, 1);
	if (buffer[0] != '>') throw new System.FormatException("class serialization does not end with '>'");
	return true;
}
	public override void Deserialize(StreamReader s) {
		if (!Deserialize(s, '*')) throw new System.FormatException("main class deserialization failed");
	}

	public override int CompareTo(object o)
	{
		int result;
		// The cast throws InvalidCastException for a different type. The enum comparison that
		// follows orders by underlying integer values.
		DssRepositoryReadObjectRsp_SR other = (DssRepositoryReadObjectRsp_SR)o;
		// 1. compare 'readStatus' of type 'ReturnCode_SR'
		result = this.ReadStatus.CompareTo(other.ReadStatus);
		if (result != 0) return result;
		// 2. compare '*data' of type 'byte[]'
        bool dataIsNull = (this.Data == null);
        bool otherDataIsNull = (other.Data == null);
        int isNullCompResult = dataIsNull.CompareTo(otherDataIsNull);
		// true compares greater than false, so null Data ranks above any array. Two nulls compare
		// equal and stop the comparison here.
		if (isNullCompResult != 0) return isNullCompResult;
		if (dataIsNull) return 0;
        if (this.Data.Length != other.Data.Length)
        {
            // Length difference decides next: 4 versus 2 gives 2. Only arrays of equal length
            // reach the byte-by-byte loop.
            return this.Data.Length - other.Data.Length;
        }
		for (int _i=0; _i<this.Data.Length; _i++)
		{
			result = this.Data[_i].CompareTo(other.Data[_i]);
			if (result != 0) return result;
		}
	    return 0;
	}

	public override bool Equals(object obj)
	{
		if (obj == null || GetType() != obj.GetType())
		{
			return false;
		}
		return CompareTo(obj) == 0;
	}

	public override int GetHashCode()
	{
		int hashCode = 0;
		hashCode += this.ReadStatus.GetHashCode();
		if (this.Data != null)
		{
			foreach (byte b in this.Data)
			{
				// The unchecked multiply-and-add lets the hash wrap on long arrays instead of
				// throwing. Matching arrays yield matching hashes.
				hashCode = unchecked(hashCode * 31 + b);
			}
		}
		return hashCode;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("<");
		// 1. to string for 'readStatus' of type 'ReturnCode_SR'
		sb.Append("ReadStatus="); sb.Append(this.ReadStatus.ToString()); sb.Append(" ");
		// 2. to string for 'data' of type 'byte[]'
		sb.Append("Data=");
		if (this.Data == null)
		{
			sb.Append("NA");
		}
		else
		{
			// This prints the array's type name, System.Byte[], not its bytes.
			sb.Append(this.Data.ToString());
		}
		sb.Append(" ");
		sb.Append(">");
		return sb.ToString();
	}

		/// <summary>
		/// rand.Next(0, 100) can yield integers that match no named member. Such a value still
		/// round-trips as hex, and its ToString is the number itself. Data is then null or holds 0
		/// to 999 random bytes.
		/// </summary>
		public override void SetRandom(System.Random rand)
		{
			// 1. create random value for 'readStatus' of type 'ReturnCode_SR'
			this.ReadStatus = (ReturnCode_SR)rand.Next(0, 100);
			// 2. create random value for 'data' of type 'byte[]'
			bool hasData = (rand.Next(0, int.MaxValue) % 2 != 0);
			if (hasData)
			{
				this.Data = new byte[0];
				int dataSize = rand.Next(0, 1000);
				this.Data = new byte[dataSize];
				for (int i=0; i<dataSize; i++)
				{
					this.Data[i] = (byte)rand.Next(0, 255);
				}
			}
			else
			{
				this.Data = null;
			}
		}
	};
	
}
