/*
 * Abstract base for a partition that exposes a byte window of a content provider as a volume.
 * Reads are checked against SizeInBytes and then shifted by StartBytes before going to the
 * provider. Subclasses must set StartBytes and SizeInBytes and supply the type guess and
 * identifier.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Volume;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.Partition
{
	public abstract class DiskPartition : IVolume
	{
		protected IContentProvider PartitionContentProvider;

		public abstract VolumeId VolumeIdentifier { get; }


		public abstract FsType GetPreliminaryType();

		public virtual FsType PartitionTypeHint => GetPreliminaryType();

		public ulong StartBytes { get; protected set; }

		public ulong SizeInBytes { get; protected set; }

		public IReadOnlyCollection<IDiskContentProvider> Disks { get; }

		protected IDiskContentProvider ParentDisk { get; }
		
		protected DiskPartition(IContentProvider partitionContentProvider, IDiskContentProvider parentDisk)
        {
            ParentDisk = parentDisk;
            Disks = new List<IDiskContentProvider> { ParentDisk };
            PartitionContentProvider = partitionContentProvider;
		}

		public override string ToString()
		{
			return String.Format("Start={0} Length={1} PreliminaryType={2}", StartBytes, SizeInBytes, GetPreliminaryType());
		}

		public Size Size => Size.FromBytes(SizeInBytes);

		public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
		{
			// The end of the request is checked against the partition length, not the disk. For
			// example, with SizeInBytes 1000, offset 900 and length 200 this throws even if the
			// disk is larger.
			if (offsetInDiskInBytes + lengthBytes > SizeInBytes)
				throw new IndexOutOfRangeException(String.Format("{0} + {1} > {2}", offsetInDiskInBytes, lengthBytes, SizeInBytes));
			return PartitionContentProvider.Read(arr, startOffsetInArr, offsetInDiskInBytes + StartBytes, lengthBytes);
		}
	}
}
