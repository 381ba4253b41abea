/*
 * Undo of an in-place value change in an index record. It writes the undo bytes back at their
 * offset, checked against the index record size, unless they already match, then runs Fixdown.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UndoUpdateIndexValue : AbstractUndoOperation
	{
		public UndoUpdateIndexValue(LogRecord rec) : base(rec)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
			ValidateWithinRange((int)partition.Vbr.IndexRecordSizeBytes);

			if (IsAlreadyApplied(recordArr))
			{
				return false;
			}

			recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
			MftRecord.Fixdown(recordArr, partition.Vbr.SectorSizeBytes);

			return true;
		}
	}
}
