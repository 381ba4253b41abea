/*
 * Redo of an in-place value change inside an index record: it overwrites the logged bytes at their
 * offset unless they already match, then runs Fixdown.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class RedoUpdateIndexValue : AbstractRedoOperation
	{
		public RedoUpdateIndexValue(LogRecord rec) : base(rec)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			int indexRecordSize = (int) partition.Vbr.IndexRecordSizeBytes;
			ushort sectorSize = partition.Vbr.SectorSizeBytes;

			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
			if (recordArr == null) return false;

			ValidateWithinRange((int)partition.Vbr.ClusterSizeBytes);

			// Because matching bytes return false here, replaying the same redo a second time
			// changes nothing.
			if (IsAlreadyApplied(recordArr)) return false;
			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
			MftRecord.Fixdown(recordArr, sectorSize);

			return true;
		}
	}
}
