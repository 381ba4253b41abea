/*
 * Replays an index-entry insertion into an INDX record during journal recovery. It locates the
 * record and checks its signature, alignment and bounds. It then inserts the entry bytes, grows
 * the index size by their length and finishes with MftRecord.Fixdown.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class AddIndex : AbstractOperation
	{
		private readonly ushort m_idxOffsetInBuffer;
		public AddIndex(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			m_idxOffsetInBuffer = rec.RecordOffset;
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.IndexRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
			if (recordArr == null) return false;

			var pArr = new PartialArray(recordArr, m_idxOffsetInBuffer);
			MftRecord.ValidateSignature(pArr, "INDX");
			ValidateLengthAllignedTo8();

			ValidateWithinRange(fileSize);

			if (m_pass == RecoveryPass.Undo)
			{
				// Only the undo pass validates the existing index before inserting; redo goes
				// straight to the already-applied check.
				ValidateIndex(fileSize, recordArr);
			}

			if (IsAlreadyApplied(recordArr)) return false;

			// The insert runs before IncIdxRecordSize, so the stored size grows by exactly
			// m_data.Length once the entry is in place.
			MakeRoomAndCopy(recordArr, fileSize);
			IncIdxRecordSize(pArr, m_data.Length);
			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
