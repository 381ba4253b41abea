/*
 * Identifies FAT by reading the volume's first 512 bytes and letting FatVolumeBootRecord validate
 * them. Only BadPartitionMetadata means no match. A matching volume is wrapped in FatFs.
 */
using CommonFsSharp;
using CommonFsSharp.Interfaces;

namespace VolumeFsSharp.UnsupportedFilesystems.FAT
{
	internal class FatFsPartitionProbe : IFileSystemVolumeProbe
	{
		public bool IsMatching(IVolume contentProvider)
		{
			try
			{
				var volBootRecordBytes = contentProvider.ReadFully(0, 512);
				// The object is not used afterwards; its constructor's signature check is the
				// whole test.
				var volBootRecord      = new FatVolumeBootRecord(volBootRecordBytes);
			}
			catch (BadPartitionMetadata)
			{
				return false;
			}

			return true;
		}

		public IFileSystem Construct(IVolume contentProvider, string id)
		{
			return new FatFs(contentProvider, id);
		}
	}
}
