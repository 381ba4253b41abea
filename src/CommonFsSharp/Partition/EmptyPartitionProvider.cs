/*
 * Partition provider that reports no partitions, returning a new empty list on each call.
 */
using System.Collections.Generic;
using CommonFsSharp.Interfaces;

namespace CommonFsSharp.Partition
{
	internal class EmptyPartitionProvider : IPartitionsProvider
	{
		public List<DiskPartition> GetPartitions()
		{
			return new List<DiskPartition>();
		}
	}
}
