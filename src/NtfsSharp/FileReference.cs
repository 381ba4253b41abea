/*
 * Splits a 64-bit NTFS file reference into a record number and a sequence number, and treats two
 * references as equal only when both parts match.
 */
using System;

namespace NtfsSharp
{
	public class FileReference : IEquatable<FileReference>
	{
		public static ulong UNKOWN_RECORD_NUMBER = 281474976709549;

		public ulong RecordNumber { get; }

		public ushort SequenceNumber { get; }

		public FileReference(ulong fileRef)
		{
			// The low 48 bits are the record number and the top 16 bits are the sequence number.
			// For example, 0x0005000000000024 gives record 0x24 and sequence 5.
			RecordNumber = fileRef & 0x0000ffffffffffff;
			SequenceNumber = (ushort)((fileRef >> 48) & 0xffff);
		}

		public override string ToString()
		{
			return string.Format("({0}) 0x{1:x}", SequenceNumber, RecordNumber);
		}

		public bool Equals(FileReference obj)
		{
			return RecordNumber.Equals(obj.RecordNumber) && SequenceNumber.Equals(obj.SequenceNumber);
		}

		public override bool Equals(object obj)
		{
			if (obj is FileReference)
			{
				return Equals((FileReference)obj);
			}

			return false;
		}

		public override int GetHashCode()
		{
			return RecordNumber.GetHashCode() ^ SequenceNumber.GetHashCode();
		}
	}
}
