/*
 * Identifies JFS by reading 4096 bytes from 32 KiB into the volume and checking them with
 * JfsSuperBlock. BadPartitionMetadata means no match. A match is wrapped in JfsFileSystem.
 */
using CommonFsSharp;
using CommonFsSharp.Interfaces;

namespace VolumeFsSharp.UnsupportedFilesystems.JFS
{
	internal class JfsFsPartitionProbe : IFileSystemVolumeProbe
	{
		public bool IsMatching(IVolume contentProvider)
		{
			try
			{
				// 32 * 1024 = 32768, the byte offset at which the superblock is read; 4096 bytes
				// are read from there.
				var superBlockBytes = contentProvider.ReadFully(32 * 1024, 4096);
				// Only the constructor's magic check matters; the object itself is not kept.
				var readSuper       = new JfsSuperBlock(superBlockBytes);
			}
			catch (BadPartitionMetadata)
			{
				return false;
			}

			return true;
		}

		public IFileSystem Construct(IVolume contentProvider, string id)
		{
			return new JfsFileSystem(contentProvider, id);
		}
	}
}
