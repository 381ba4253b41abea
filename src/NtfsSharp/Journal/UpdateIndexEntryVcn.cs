using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
	internal class UpdateIndexEntryVcn : UpdateIndex
	{
		public UpdateIndexEntryVcn(LogRecord rec, RecoveryPass pass) : base(rec, pass)
		{
		}

		public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
		{
			var saveOffsetInBuffer = m_offsetInBuffer;
			try
			{
				// Bytes stored in Index Entry Vcn's last 8 bytes inside the block are the vcn.
				// This can use the same logic as UpdateIndex
				ushort sizeOfEntry = BitConverter.ToUInt16(clusterData, m_offsetInBuffer + 8);
				// The VCN fills the last m_data.Length bytes of the entry, e.g. an 88-byte entry
				// with 8 bytes of data targets offset + 80.
				if (sizeOfEntry < m_data.Length) throw new Exception($"Index entry size {sizeOfEntry} smaller than vcn data {m_data.Length}");
				m_offsetInBuffer += (sizeOfEntry - m_data.Length);

				return base.Exec(clusterData, partition, restartHeader);
			}
			finally
			{
				// Base restores its own snapshot, which is already shifted; this restores the
				// unshifted offset.
				m_offsetInBuffer = saveOffsetInBuffer;
			}
		}
	}
}
