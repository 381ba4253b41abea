using System.Collections.Generic;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Analyzes the disks' content (in the sense of Logical Volume Manager, Volume Management or others) and resolves the volumes.
    /// </summary>
    public interface IVolumeFsAnalyzer
    {
        /// <summary>
        /// Get the FileSystems (i.e. file systems)
        /// </summary>
        IReadOnlyList<IFileSystem> GetFs(IEnumerable<IDiskContentProvider> contentProviders);
    }
}
