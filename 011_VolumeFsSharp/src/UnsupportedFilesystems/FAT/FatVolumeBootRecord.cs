using System.Text;
using CommonFsSharp;

namespace VolumeFsSharp.UnsupportedFilesystems.FAT
{
	internal class FatVolumeBootRecord
	{
		private static readonly string s_fatVolSig = "MSDOS5.0";

		public FatVolumeBootRecord(byte[] data)
		{
			// Bytes 3-10 are the 8-byte OEM name; Trim drops space padding before comparison.
			var fsvol_sign = Encoding.ASCII.GetString(data, 3, 8).Trim();

			// Volumes whose OEM name differs are not recognised as FAT.
			if (!fsvol_sign.Equals(s_fatVolSig))
			{
				throw new BadPartitionMetadata("not FAT FS. got " + fsvol_sign + " expected " + s_fatVolSig);
			}
		}
	}
}
