/*
 * Base for operations that overwrite bytes inside an INDX record in place. Exec lets a subclass
 * adjust m_offsetInBuffer through UpdateOffsetInBuffer, validates the record, and copies m_data in
 * unless it already matches. The finally block restores the offset, so each call starts from the
 * value set at construction.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal abstract class UpdateIndex : AbstractOperation
	{
		private readonly ushort m_idxOffsetInBuffer;

		public UpdateIndex(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
			m_idxOffsetInBuffer = rec.RecordOffset;
		}

		/// <summary>
		/// Hook called after the record is located and before validation; the default leaves the
		/// offset unchanged.
		/// </summary>
		protected virtual void UpdateOffsetInBuffer(PartialArray recordArr)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var saveOffsetInBuffer = m_offsetInBuffer;
			try
			{
				int indexRecordSize = (int)partition.Vbr.IndexRecordSizeBytes;
				ushort sectorSize = partition.Vbr.SectorSizeBytes;

				var recordArr = GetRecordArr(clusterData, partition, restartHeader, RecordType.Index);
				if (recordArr == null) return false;

				UpdateOffsetInBuffer(recordArr);

				var pArr = new PartialArray(recordArr, m_idxOffsetInBuffer);
				MftRecord.ValidateSignature(pArr, "INDX");
				ValidateLengthAllignedTo8();

				ValidateWithinRange(indexRecordSize);

				if (IsAlreadyApplied(recordArr)) return false;
				recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
				MftRecord.Fixdown(recordArr, sectorSize);

				return true;
			}
			finally
			{
				// Restoring here, even after exceptions or early returns, keeps repeated Exec
				// calls from applying an adjustment twice.
				m_offsetInBuffer = saveOffsetInBuffer;
			}
		}
	}
}
