/*
 * Replays removal of an attribute from an MFT file record. The constructor takes the bytes to
 * match from the opposite side of the log record: undo data on redo, and redo data on undo. It
 * rejects records whose other side is non-empty. Exec removes the attribute by shifting the rest
 * of the record down over it, but only when the current bytes match.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class DeleteAttribute : AbstractOperation
	{
		private readonly ushort m_attrOffset;

		public DeleteAttribute(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			m_attrOffset = rec.RecordOffset;
			if (pass == RecoveryPass.Redo)
			{
				m_data = rec.GetUndoData();
				if (rec.GetRedoData().Length != 0)
				{
					throw new Exception("unexpected redo data");
				}
			}
			else if (pass == RecoveryPass.Undo)
			{
				m_data = rec.GetRedoData();
				if (rec.GetUndoData().Length != 0)
				{
					throw new Exception("unexpected undo data");
				}
			}
		}
		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null)
			{
				return false;
			}

			ValidateLengthAllignedTo8();
			ValidateWithinRange(fileSize);

			var pArr = new PartialArray(recordArr, m_attrOffset);

			var attrType = (MftRecordAttribute.AttibuteType)pArr.ToUInt32(0);

			// For a Data attribute, only the number of bytes held in the 16-bit field at offset 20
			// of the attribute itself is compared; every other type compares the whole logged
			// attribute.
			int dataLen = attrType == MftRecordAttribute.AttibuteType.Data ? pArr.ToUInt16(20) : m_data.Length;

			// A mismatch means the record does not hold the attribute as logged, so nothing is
			// removed and false is returned.
			if (recordArr.CompareTo(m_offsetInBuffer, m_data, 0, dataLen) != 0)
			{
				s_logger.Info("data doesn't match - nothing to do");
				return false;
			}

			// Resize buffer - remove the attr
			recordArr.CopyFrom(m_offsetInBuffer, recordArr, m_offsetInBuffer + m_data.Length, fileSize - m_offsetInBuffer - m_data.Length);

			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
