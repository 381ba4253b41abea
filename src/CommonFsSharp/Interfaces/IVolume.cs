using System.Collections.Generic;
using CommonFsSharp.Volume;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Represents a volume of one or more disks on top of which FS exists.
    /// </summary>
    public interface IVolume : IContentProvider
    {
        /// <summary>
        /// Reads take offsets within the volume, from 0 up to this size.
        /// </summary>
        ulong SizeInBytes { get; }

        /// <summary>
        /// Due to certain limitations in the way we probe for partitions (in particular a partition might
        /// only have a generic type, and within there we can find multiple FSes, such as the case of a NTFS-recognized area in partition)
        /// </summary>
        FsType PartitionTypeHint { get; }
        /// <summary>
        /// These are the backing disks; a volume spans one or more of them.
        /// </summary>
        IReadOnlyCollection<IDiskContentProvider> Disks { get; }
        VolumeId VolumeIdentifier { get; }
    }
}
