using System.Collections.Generic;
using System.Linq;
using CommonFsSharp.Interfaces;
using NtfsSharp;
using VolumeFsSharp.UnsupportedFilesystems.FAT;
using VolumeFsSharp.UnsupportedFilesystems.JFS;

namespace VolumeFsSharp
{
	/// <summary>
	/// Asks the probes (NTFS, FAT, JFS) in turn for each volume and constructs the file system of the
	/// first that matches; a volume no probe matches is left out.
	/// </summary>
	public class VolumeFsDetector : IVolumeFsDetector
	{
		private readonly IFileSystemVolumeProbe[] m_probes =
		{
			new NtfsFsPartitionProbe(),
			new FatFsPartitionProbe(),
			new JfsFsPartitionProbe()
		};

		public List<IFileSystem> DetectFsPerVolumes(List<IVolume> fsVolumes)
		{
			var fileSystems = new List<IFileSystem>();
			foreach (var volume in fsVolumes)
			{
				var probe = m_probes.FirstOrDefault(p => p.IsMatching(volume));
				if (probe != null)
				{
					fileSystems.Add(probe.Construct(volume, volume.VolumeIdentifier.ToString()));
				}
			}

			return fileSystems;
		}
	}
}
