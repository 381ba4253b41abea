/*
 * Parses the first 512 bytes of a volume as an NTFS boot sector, rejecting it unless the 8-byte
 * identifier at offset 3 trims to "NTFS". From it the code derives the sector, cluster, MFT record
 * and index record sizes and the MFT's starting cluster. The partition probe relies on that
 * rejection to tell whether a volume is NTFS.
 */
using System;
using System.Text;

using Ixdavan.Infra;
using Ixdavan.Infra.Log;

namespace NtfsSharp
{
	/// <remarks>
	/// http://ntfs.com/ntfs-partition-boot-sector.htm
	/// </remarks>
	internal class VolumeBootRecord
	{
		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

		public uint ClusterSizeBytes { get; }
		public ulong MftCluser { get; }
		public uint MftRecordSizeBytes { get; }
		public ushort SectorSizeBytes { get; }

		//https://docs.microsoft.com/en-us/windows/win32/devnotes/-indx-entry
		public uint IndexRecordSizeBytes { get; }

		public VolumeBootRecord(byte[] data)
		{
			this.SectorSizeBytes = BitConverter.ToUInt16(data, 11);
			var sectorPerCluster = data[13];
			// e.g. 512-byte sectors and 8 sectors per cluster give 4096-byte clusters.
			this.ClusterSizeBytes = (uint)sectorPerCluster * this.SectorSizeBytes;
			string fsId = Encoding.ASCII.GetString(data, 3, 8).Trim();
			if (!fsId.Equals("NTFS"))
			{
				throw new CommonFsSharp.BadPartitionMetadata(
					$"not NTFS ({fsId})");
			}

			this.MftCluser = BitConverter.ToUInt64(data, 48);

			// The cluster size must already be set here, because positive raw sizes are multiplied
			// by it.
			this.MftRecordSizeBytes = CalcRecordSize(data[64]);
			this.IndexRecordSizeBytes = CalcRecordSize(data[68]);
			s_logger.Info("SectorSizeBytes={0}, ClusterSizeBytes={1}, MftRecordSizeBytes={2}, IndexRecordSizeBytes={3}", this.SectorSizeBytes, this.ClusterSizeBytes, this.MftRecordSizeBytes, this.IndexRecordSizeBytes);
		}

		private uint CalcRecordSize(byte rawSize)
		{
			// With the high bit set the byte is a negative n and the size is 2 to the power of -n,
			// e.g. 0xF6 is -10 and gives 1024 bytes; otherwise it counts clusters, e.g. 2 clusters
			// of 4096 bytes give 8192.
			if ((rawSize & 0x80) != 0) //negative, the number is 2^abs(number)
				return (uint)(1 << -(sbyte)rawSize);

			return rawSize*this.ClusterSizeBytes;
		}
	}
}
