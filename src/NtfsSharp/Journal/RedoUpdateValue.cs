/*
 * Redo of a raw byte update on a cluster with no record structure. The bytes are checked against
 * the cluster size and copied in unless already present, and no Fixdown follows.
 */
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class RedoUpdateValue : AbstractRedoOperation
	{
		public RedoUpdateValue(LogRecord rec) : base(rec)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var pArr = new PartialArray(clusterData);
			ValidateWithinRange((int)partition.Vbr.ClusterSizeBytes);

			if (IsAlreadyApplied(pArr)) return false;
			pArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);

			return true;
		}
	}
}
