/*
 * Redo that writes entries into an INDX record from the logged offset. It then sets the node's
 * total size so the index ends just after the written bytes.
 */
using System;
using CommonFsSharp;
using NtfsSharp.Index;

namespace NtfsSharp.Journal
{
	internal class RedoWriteIndex : AbstractRedoOperation
	{
		/// <summary>
		/// The index header starts 24 bytes into the record, and the total size stored there is
		/// measured from that point.
		/// </summary>
		private const int INDEX_HEADER_OFFSET = 24;

		public RedoWriteIndex(LogRecord rec) : base(rec)
		{
			// Exec checks the signature at the record start, so a non-zero record offset is
			// rejected here.
			if (rec.RecordOffset > 0) throw new Exception($"Record offset expected to be 0 != {rec.RecordOffset}");
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int indexRecordSize = (int) partition.Vbr.IndexRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
			if (recordArr == null) return false;

			var recordPArr = new PartialArray(recordArr);
			MftRecord.ValidateSignature(recordPArr, "INDX");
			ValidateLengthAllignedTo8();
			ValidateWithinRange(indexRecordSize);

			if (IsAlreadyApplied(recordArr)) return false;

			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
			// For example, 40 bytes of data written at offset 64 give a total size of 64 + 40 - 24
			// = 80.
			recordPArr.FromUInt32(INDEX_HEADER_OFFSET + IndexNode.TOTAL_SIZE_OFFSET, (uint)(m_offsetInBuffer + m_data.Length - INDEX_HEADER_OFFSET));
			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
