/*
 * Replays deletion of an MFT file record. m_data comes from the undo data on redo and from the
 * redo data on undo. Exec copies it in at the logged offset and clears the InUse flag before
 * Fixdown.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class DeleteFile : AbstractOperation
	{
		public DeleteFile(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			if (pass == RecoveryPass.Redo)
			{
				m_data = rec.GetUndoData();
			}
			else if (pass == RecoveryPass.Undo)
			{
				m_data = rec.GetRedoData();
			}
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			ValidateWithinRange(fileSize);

			// When redo has no data or the bytes already match, the record is skipped only if
			// InUse is already clear; otherwise the flag still has to be cleared. With empty
			// m_data the copy writes nothing.
			if ((m_pass == RecoveryPass.Redo && m_data.Length == 0) || IsAlreadyApplied(recordArr))
			{
				var flags = (MftFileRecord.RecordFlags)recordArr.ToUInt16(MftFileRecord.FLAGS_OFFSET);
				if (!flags.HasFlag(MftFileRecord.RecordFlags.InUse)) return false;
			}

			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);

			var flags2 = (MftFileRecord.RecordFlags)recordArr.ToUInt16(MftFileRecord.FLAGS_OFFSET);
			flags2 &= ~MftFileRecord.RecordFlags.InUse;
			recordArr.FromUInt16(MftFileRecord.FLAGS_OFFSET, (ushort)flags2);

			MftRecord.Fixdown(recordArr, sectorSize);
			return true;
		}
	}
}
