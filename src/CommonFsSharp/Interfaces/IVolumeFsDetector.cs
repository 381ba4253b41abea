using System.Collections.Generic;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Detects the file systems from the given volumes
    /// </summary>
    public interface IVolumeFsDetector
    {
        /// <summary>
        /// The hint on each volume is only a hint, and one area may hold several file systems.
        /// </summary>
        List<IFileSystem> DetectFsPerVolumes(List<IVolume> fsVolumes);
    }
}
