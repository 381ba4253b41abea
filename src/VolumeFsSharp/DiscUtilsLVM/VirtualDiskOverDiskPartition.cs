/*
 * Presents an IDiskContentProvider to DiscUtils as a hard-disk VirtualDisk whose capacity is the
 * provider's size in bytes. Content returns a stream over that same provider, so DiscUtils code
 * reads the partition's bytes directly through it.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using DiscUtils;
using DiscUtils.Streams;

namespace VolumeFsSharp.DiscUtilsLVM
{
	public class VirtualDiskOverDiskPartition : VirtualDisk
	{
		private readonly IDiskContentProvider m_diskPartition;

		public VirtualDiskOverDiskPartition(IDiskContentProvider diskPartition)
		{
			m_diskPartition = diskPartition;
			// Geometry is a get-only override, so the constructor is the only place it can be set.
			Geometry        = new Geometry(1, 1, 1);

		}

		public override VirtualDisk CreateDifferencingDisk(DiscFileSystem fileSystem, string path)
		{
			throw new NotImplementedException();
		}

		public override VirtualDisk CreateDifferencingDisk(string path)
		{
			throw new NotImplementedException();
		}

		public override Geometry          Geometry { get; }
		public override VirtualDiskClass  DiskClass  => VirtualDiskClass.HardDisk;
		/// <summary>
		/// Converts the provider's byte count to long. Content uses this value as the stream
		/// length.
		/// </summary>
		public override long              Capacity   => (long) m_diskPartition.Size.Bytes;
		/// <summary>
		/// Every access builds a new stream starting at position 0. Two callers therefore never
		/// share a read position, even though they read the same provider.
		/// </summary>
		public override SparseStream      Content    => new SparseStreamOverContentProvider(m_diskPartition, Capacity);
		public override IEnumerable<VirtualDiskLayer>     Layers       { get; }
		public override VirtualDiskTypeInfo DiskTypeInfo { get; }
	}
}
