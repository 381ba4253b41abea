/*
 * Volume backed by a DiscUtils logical volume. Each Read opens a fresh stream under a lock, seeks
 * to the offset and makes one stream Read, so the returned count can be less than requested. The
 * stream is disposed when Read exits, and Dispose disposes the last stored stream under the same
 * lock.
 */
using System.Collections.Generic;
using System.IO;
using CommonFsSharp.Interfaces;
using DiscUtils;
using DiscUtils.Streams;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.Volume
{
	public class LogicalVolume : IVolume
	{
		private SparseStream m_stream;
		private readonly object m_syncLock = new object();
		private readonly DiscUtils.LogicalVolumeInfo m_logicalVolumeInfo;

		public ulong SizeInBytes { get; }
		public Size Size => Size.FromBytes(SizeInBytes);
		public FsType PartitionTypeHint => FsType.LVMUnknown;

		public IReadOnlyCollection<IDiskContentProvider> Disks { get; }
		public VolumeId VolumeIdentifier { get; }


		public LogicalVolume(DiscUtils.LogicalVolumeInfo logicalVolumeInfo, ulong lengthBytes, IReadOnlyCollection<IDiskContentProvider> disks)
		{
			m_logicalVolumeInfo = logicalVolumeInfo;
			SizeInBytes = lengthBytes;
			Disks = disks;
			// The identifier is a Logical-type VolumeId built from the volume's Identity string.
			VolumeIdentifier = VolumeId.ForLogical(logicalVolumeInfo.Identity);
		}

		public void Dispose()
		{
			lock (m_syncLock)
			{
				m_stream?.Dispose();
			}
		}

		public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
		{
			lock (m_syncLock)
			{
				using (m_stream = m_logicalVolumeInfo.Open())
				{
					m_stream.Seek((long)offsetInDiskInBytes, SeekOrigin.Begin);
					int retrieved = m_stream.Read(arr, startOffsetInArr, (int)lengthBytes);
					return (uint)retrieved;
				}
			}
		}

		public override string ToString()
		{
			return string.Format($"SizeInBytes: {SizeInBytes}");
		}
	}
}
