/*
 * Four optional UTC timestamps of an inode, where null means the value is not set.
 */
using System;

namespace CommonFsSharp.Unix
{
	public class INodeTimestamps
	{
		public DateTime? LastAccessTimeUtc { get; set; }

		public DateTime? LastInodeChangeTimeUtc { get; set; }

		public DateTime? LastModificationTimeUtc { get; set; }

		public DateTime? CreationTimeUtc { get; set; }
	}
}
