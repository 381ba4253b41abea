/*
 * Replays the creation of an attribute inside an MFT file record. The constructor rejects log
 * records whose opposite side carries data. Exec checks alignment and bounds, skips the work if
 * the bytes are already present, then makes room and copies the attribute in.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class CreateAttribute : AbstractOperation
	{
		public CreateAttribute(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			// A create record carries its payload in one direction only: redo throws if undo data
			// exists, and undo throws if redo data exists.
			if (pass == RecoveryPass.Redo)
			{
				if (rec.GetUndoData().Length != 0)
				{
					throw new Exception("unexpected undo length > 0");
				}
			}
			else if (pass == RecoveryPass.Undo)
			{
				if (rec.GetRedoData().Length != 0)
				{
					throw new Exception("unexpected redo length > 0");
				}
			}
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			ValidateLengthAllignedTo8();
			ValidateWithinRange(fileSize);
			if (IsAlreadyApplied(recordArr)) return false;

			MakeRoomAndCopy(recordArr, fileSize);
			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
