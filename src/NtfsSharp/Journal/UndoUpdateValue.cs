/*
 * Undo of a raw byte update on a cluster. Empty undo data is logged and skipped; otherwise the
 * bytes are bounds-checked and copied in unless already present.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UndoUpdateValue : AbstractUndoOperation
	{
		public UndoUpdateValue(LogRecord rec) : base(rec)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var pArr = new PartialArray(clusterData);

			if (m_data.Length == 0)
			{
				s_logger.Info("Cannot undo, there is no undo data");
				return false;
			}

			ValidateWithinRange((int)partition.Vbr.ClusterSizeBytes);

			if (IsAlreadyApplied(pArr)) return false;
			pArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);

			return true;
		}
	}
}
