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

			// Volumes are recognised as FAT by the OEM name or by the FAT type label in the BPB.
			if (!fsvol_sign.Equals(s_fatVolSig) && !HasFatTypeLabel(data))
			{
				throw new BadPartitionMetadata("not FAT FS. got " + fsvol_sign + " expected " + s_fatVolSig);
			}
		}

		private static bool HasFatTypeLabel(byte[] data)
		{
			// FAT12/16 keep the type label at offset 54, FAT32 at offset 82.
			return (data.Length >= 57 && Encoding.ASCII.GetString(data, 54, 3) == "FAT")
				|| (data.Length >= 85 && Encoding.ASCII.GetString(data, 82, 3) == "FAT");
		}
	}
}
