/*
 * Returns the partitions found on one disk by a parser.
 */
using System.Collections.Generic;
using CommonFsSharp.Partition;

namespace CommonFsSharp.Interfaces
{
    public interface IPartitionsProvider
    {
        List<DiskPartition> GetPartitions();
    }
}
