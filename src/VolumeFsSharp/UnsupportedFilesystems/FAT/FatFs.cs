/*
 * Stands for a volume that the FAT probe matched. It keeps the IVolume and the id it was built
 * with. It forwards the disk list and the volume identifier to that volume, and reports fixed
 * file-system info. The probe in this namespace creates it only after the boot-record check
 * passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Partition;
using CommonFsSharp.Volume;
using Ixdavan.Vba.Infra;

namespace VolumeFsSharp.UnsupportedFilesystems.FAT
{
	public class FatFs : IFileSystem
	{
		private readonly IVolume m_contentProvider;

		public FatFs(IVolume contentProvider, string id)
		{
			m_contentProvider = contentProvider;
			Id                = id;
		}

		public IDirectory GetRootDir()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Builds a new info object on each access; the type is always FAT32 and the other values
		/// are empty or null.
		/// </summary>
		public FileSystemInfo FileSystemInfo => new FileSystemInfo(string.Empty, FsType.FAT32, string.Empty, null);

		public IReadOnlyCollection<IContentProvider> Disks => m_contentProvider.Disks;

		public string Id { get; }

		public VolumeId VolumeIdentifier => m_contentProvider.VolumeIdentifier;

		public IEnumerator<Fallible<IFileSystemEntry>> GetEnumerator()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The non-generic enumerator hands off to the generic one, so both behave the same way.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
