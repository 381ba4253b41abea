using System.Collections;
using System.Collections.Generic;
using CommonFsSharp.Partition;
using CommonFsSharp.Volume;
using Ixdavan.Infra;
using Ixdavan.Vba.Infra;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// This interface provides access to volumes (e.g. disk volume), as it would be on Windows
    /// </summary>
    public interface IFileSystem : IEnumerable<Fallible<IFileSystemEntry>>
    {
        /// <summary>
        /// Besides the enumeration, which wraps each entry in Fallible, the tree can also be walked
        /// from here.
        /// </summary>
        IDirectory GetRootDir();

        FileSystemInfo FileSystemInfo { get; }

        /// <summary>
        /// Get an IContentProviders of the data used to fill this File System.
        /// As Volumes may be dynamically constructed, some FS might not be able to report on this CP
        /// </summary>
        IReadOnlyCollection<IContentProvider> Disks { get; }

        /// <summary>
        /// This is the id passed to IFileSystemVolumeProbe.Construct.
        /// </summary>
        string Id { get; }

        VolumeId VolumeIdentifier { get; }
    }
}
