using System.Collections.Generic;
using CommonFsSharp.Streams;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// An interface for exposing (possibly dynamic) disks to be viewed as IVolume-s, aggregated
    /// on top of the relevant disks.
    /// </summary>
    public interface IDiskToVolumeMapper
    {
        /// <summary>
        /// A single volume may span several of the given disks, so the mapping is not one-to-one.
        /// </summary>
        List<IVolume> GetDisksVolumes(IEnumerable<IDiskContentProvider> disksStream);
    }
}
