/*
 * Replays removal of an entry from an INDX index record. The constructor picks the entry bytes
 * from the opposite side of the log record and keeps its undo operation type. Exec validates the
 * record, then asks ShouldRemoveIndexEntry whether to remove the entry. Removal shifts the rest of
 * the record down over the entry and shrinks the index size by the entry's length.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class DeleteIndex : AbstractOperation
	{
		private readonly ushort m_idxOffsetInBuffer;
		public DeleteIndex(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			if (m_pass == RecoveryPass.Redo)
			{
				m_data = rec.GetUndoData();
			}
			else if (m_pass == RecoveryPass.Undo)
			{
				m_data = rec.GetRedoData();
			}

			m_idxOffsetInBuffer = rec.RecordOffset;
			m_undoOp = rec.UndoOp;
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int indexRecordSize = (int)partition.Vbr.IndexRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
			if (recordArr == null)
			{
				return false;
			}

			var pArr = new PartialArray(recordArr, m_idxOffsetInBuffer);
			MftRecord.ValidateSignature(pArr, "INDX");
			ValidateLengthAllignedTo8();

			ValidateWithinRange(indexRecordSize);

			if (ShouldRemoveIndexEntry(recordArr))
			{
				// Remove entry
				recordArr.CopyFrom(m_offsetInBuffer, recordArr, m_offsetInBuffer + m_data.Length, indexRecordSize - m_offsetInBuffer - m_data.Length);
				IncIdxRecordSize(pArr, -m_data.Length);
				MftRecord.Fixdown(recordArr, sectorSize);

				return true;
			}
			// When nothing was removed on the undo pass, the index is still validated before false
			// is returned.
			if (m_pass == RecoveryPass.Undo)
			{
				ValidateIndex((int)partition.Vbr.IndexRecordSizeBytes, recordArr);
			}

			return false;
		}
		/// <summary>
		/// Chooses removal in three cases: a redo of a compensation log record, a match reported by
		/// IsAlreadyApplied, or an undo where DoesIndexMatchUndo agrees. Any other case leaves the
		/// record untouched.
		/// </summary>
		private bool ShouldRemoveIndexEntry(PartialArray recordArr)
		{
			bool remove = false;
			if (m_pass == RecoveryPass.Redo && m_undoOp == LogOperationTypes.CompensationlogRecord)
			{
				remove = true;
			}
			else if (IsAlreadyApplied(recordArr))
			{
				remove = true;
			}
			else if (m_pass == RecoveryPass.Undo && DoesIndexMatchUndo(recordArr))
			{
				remove = true;
			}
			return remove;
		}
	}
}
