using CommonFsSharp;
using CommonFsSharp.Partition;

using Ixdavan.Infra;
using CommonFsSharp.Interfaces;

namespace NtfsSharp
{
	/// <summary>
	/// Used to probe disk content for presence of NTFS file-system.
	/// </summary>
	public class NtfsFsPartitionProbe : IFileSystemVolumeProbe
	{
		/// <summary>
		/// Checks whether specified <paramref name="contentProvider"/> provides
		/// content with NTFS file system on it.
		/// </summary>
		public bool IsMatching(IVolume contentProvider)
		{
			try
			{
				// Only the 512-byte boot sector is read. A non-NTFS id raises
				// BadPartitionMetadata; any other exception propagates instead of returning false.
				new VolumeBootRecord(contentProvider.ReadFully(offset: 0, bytesToRead: 512));
			}
			catch (BadPartitionMetadata)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// construct a filesystem from a volume or mirror
		/// </summary>
		/// <param name="volume">base volume</param>
		public IFileSystem Construct(IVolume volume, string id)
		{
			// Journal switches are read from tweaks on every construction.
			// IgnoreRedoUndoMismatches is not set here and keeps its default of false.
			var ignoreUnsupportedJournalOps = Tweaks.Get<FsSharpTweaksRepository>().FsSharpNtfsIgnoreUnsupportedJournalOps;
			var ntfsSettings = new NtfsSettings {
				IgnoreUnsupportedJournalOps = ignoreUnsupportedJournalOps,
				DisableJournalProcessing = Tweaks.Get<FsSharpTweaksRepository>().DisableJournalProcessing
			};

			return new Ntfs(volume, Ixdavan.Infra.DataStructures.Size.FromBytes( (long) volume.SizeInBytes ), ntfsSettings, id);

		}
	}
}
