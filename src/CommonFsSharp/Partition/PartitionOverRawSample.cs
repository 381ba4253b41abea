/*
 * Partition with a fixed length and an externally set type guess. Its StartBytes stays at zero
 * because none of these constructors assign it.
 */
using CommonFsSharp.Interfaces;
using CommonFsSharp.Volume;

namespace CommonFsSharp.Partition
{
	public class PartitionOverRawSample : DiskPartition
	{
		public override VolumeId VolumeIdentifier { get; }

		public FsType PreliminaryType { get; set; } = FsType.Unknown;

		/// <summary>
		/// Wraps the raw id string in a Raw-typed VolumeId.
		/// </summary>
		public PartitionOverRawSample(IDiskContentProvider partitionContentProvider, ulong length, string rawId) :
			this(partitionContentProvider, length, VolumeId.ForRaw(rawId)) { }

		/// <summary>
		/// Uses the same provider as both the read source and the parent disk.
		/// </summary>
		public PartitionOverRawSample(IDiskContentProvider partitionContentProvider, ulong length, VolumeId volumeIdentifier) :
			this(partitionContentProvider, partitionContentProvider, length, volumeIdentifier) {}


        public PartitionOverRawSample(IContentProvider partitionContentProvider, IDiskContentProvider parentDisk, ulong length, string rawId) :
			this(partitionContentProvider, parentDisk, length, VolumeId.ForRaw(rawId)) { }

        public PartitionOverRawSample(IContentProvider partitionContentProvider, IDiskContentProvider parentDisk, ulong length, VolumeId volumeIdentifier) : base(partitionContentProvider, parentDisk)
        {
            SizeInBytes = length;
            VolumeIdentifier = volumeIdentifier;
        }

        /// <summary>
        /// Returns whatever was last assigned to PreliminaryType, which is Unknown until set.
        /// </summary>
        public override FsType GetPreliminaryType()
		{
			return PreliminaryType;
		}

		public override string ToString()
		{
			return "RawSample=" + base.ToString();
		}
	}
}
