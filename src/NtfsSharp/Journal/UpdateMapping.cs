/*
 * Replays a change to the mapping data of a non-resident attribute in an MFT file record. m_resize
 * is the length difference between the new and old data. Exec shifts the rest of the record to
 * make room or close the gap, copies the new bytes in, and adjusts the attribute length and bytes
 * in use by m_resize. It then recomputes the end VCN from the updated mapping.
 */
using System;
using NtfsSharp.MftRecordAttributeHelpres;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UpdateMapping : AbstractOperation
	{
		private const int END_VCN_OFFSET = 24;

		private readonly ushort m_attrOffset;
		private readonly int m_resize;

		public UpdateMapping(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			if (pass == RecoveryPass.Redo)
			{
				// Example: 24 new bytes against 16 old ones give m_resize = 8, so the record grows
				// by 8.
				m_resize = m_data.Length - rec.GetUndoData().Length;
			}
			else if (pass == RecoveryPass.Undo)
			{
				m_resize = m_data.Length - rec.GetRedoData().Length;
			}

			m_attrOffset = rec.RecordOffset;
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int fileSize = (int)partition.Vbr.MftRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
			if (recordArr == null) return false;

			var pArr = new PartialArray(recordArr, m_attrOffset);
			// A zero at byte 8 of the attribute marks it resident, and this operation only handles
			// non-resident attributes.
			bool isResident = pArr.ToByte(8) == 0;
			if (isResident) throw new Exception("update_mapping on resident attr");

			ValidateAllignedTo8(m_resize);
			ValidateWithinRange(fileSize);
			if (IsAlreadyApplied(recordArr)) return false;

			// In both branches, the tail now starting at mapArrayStart + m_data.Length moves to
			// m_offsetInBuffer + m_data.Length, a shift of m_resize bytes.
			int mapArrayStart = m_offsetInBuffer - m_resize;

			// Make space
			if (m_resize > 0)
			{
				recordArr.CopyFrom(m_offsetInBuffer + m_data.Length, recordArr, mapArrayStart + m_data.Length, fileSize - m_offsetInBuffer - m_data.Length);
			}
			if (m_resize < 0)
			{
				recordArr.CopyFrom(m_offsetInBuffer + m_data.Length, recordArr, mapArrayStart + m_data.Length, fileSize - mapArrayStart - m_data.Length);
			}

			// Copy new data in
			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);

			// Update sizes
			IncAttrLength(pArr, m_resize);
			IncBytesInUse(recordArr, m_resize);

			// The end VCN at offset 24 is recomputed from the rewritten mapping rather than taken
			// from the log.
			var nonRes = new NonResidentContentProviderNode(pArr, true);
			pArr.FromInt64(END_VCN_OFFSET, nonRes.EndVcn);

			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
