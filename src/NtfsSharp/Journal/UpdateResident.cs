/*
 * Replays a change to the value of a resident attribute in an MFT file record. When old and new
 * data have the same length, the bytes are overwritten in place. Otherwise the rest of the record
 * shifts by the change in the attribute's 8-byte-aligned size and the new bytes are copied in. The
 * attribute length, bytes in use and value length are then adjusted.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UpdateResident : AbstractOperation
	{
		private readonly ushort m_attrOffset;
		private int m_oldLength;
		private byte[] m_oldData;

		public UpdateResident(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			if (pass == RecoveryPass.Redo)
			{
				m_oldData = rec.GetUndoData();
				m_oldLength = rec.GetUndoData().Length;
			}
			else if (pass == RecoveryPass.Undo)
			{
				m_oldData = rec.GetRedoData();
				m_oldLength = rec.GetRedoData().Length;
			}

			m_attrOffset = rec.RecordOffset;
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			var attrPArr = new PartialArray(recordArr, m_attrOffset);
			if (m_data.Length == m_oldLength)
			{
				ValidateWithinRange(fileSize);
				// A redo of a compensation log record skips the already-applied check and is
				// always written.
				bool alreadyApplied = !(m_pass == RecoveryPass.Redo && m_undoOp == LogOperationTypes.CompensationlogRecord) && IsAlreadyApplied(recordArr);
				if (alreadyApplied) return false;

				if (ShouldDoExtraVerification && recordArr.CompareTo(m_offsetInBuffer, m_oldData, 0, m_oldData.Length) != 0) throw new Exception("undo buffer doesn't match");
				recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
			}
			else
			{
				// The value is taken to start 24 bytes plus twice the name length from byte 9 into
				// the attribute.
				int startOfData = 24 + 2 * attrPArr.ToByte(9);
				// x - 1 | 7 rounds up to the last byte of an 8-byte block, so the difference is
				// the change in aligned size. With startOfData 24, old 10 and new 20, that is
				// (43|7)=47 minus (33|7)=39, giving 8.
				int changeInAttrSizeAllligned8 = ((startOfData + m_data.Length - 1 | 7) - (startOfData + m_oldLength - 1 | 7));

				if (m_data.Length > m_oldLength)
				{
					ValidateWithinRange(fileSize);
					if (IsAlreadyApplied(recordArr)) return false;
					// Growing: the tail from m_offsetInBuffer moves up by the aligned change
					// before the new bytes are copied over the gap.
					recordArr.CopyFrom(m_offsetInBuffer + changeInAttrSizeAllligned8, recordArr, m_offsetInBuffer, fileSize - m_offsetInBuffer - changeInAttrSizeAllligned8);
				}
				else
				{
					if (m_offsetInBuffer + m_oldLength > fileSize) throw new Exception("beyond record size");
					// Empty new data is logged and skipped without changing the record.
					if (m_data.Length == 0)
					{
						s_logger.Info("Sam doesn't know how to handle this, but he silently ignores tis case");
						return false;
					}
					if (IsAlreadyApplied(recordArr)) return false;
					// Shrinking: the aligned change is negative, so the tail is pulled down from
					// m_offsetInBuffer plus its magnitude to m_offsetInBuffer.
					recordArr.CopyFrom(m_offsetInBuffer, recordArr, m_offsetInBuffer - changeInAttrSizeAllligned8, fileSize - m_offsetInBuffer + changeInAttrSizeAllligned8);
				}

				recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
				IncAttrLength(attrPArr, changeInAttrSizeAllligned8);
				IncBytesInUse(recordArr, changeInAttrSizeAllligned8);
				// The value length changes by the exact byte difference, while the attribute
				// length and bytes in use change by the aligned amount.
				IncAttrResidentLength(attrPArr, (m_data.Length - m_oldLength));
			}

			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
