/*
 * Maps a set of physical disk providers onto a list of volumes.
 */
using System.Collections.Generic;
using CommonFsSharp.Streams;

namespace CommonFsSharp.Interfaces
{
    public interface IPhysicalDiskToLogicalVolume
    {
        List<IVolume> GetLogicalVolumes(IEnumerable<IDiskContentProvider> listOfDiskStream);
    }
}
