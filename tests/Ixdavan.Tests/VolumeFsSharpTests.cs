/*
 * Builds disk images with external mkfs and partitioning tools, wraps them as volumes, and checks
 * what VolumeFsDetector reports for each. The first test covers whole raw images: two FAT images,
 * one NTFS and one JFS. The second covers logical volumes that VolumeManager finds in a
 * DOS-partitioned image.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Partition;
using CommonFsSharp.Volume;
using DiscUtils;
using VolumeFsSharp;
using VolumeFsSharp.DiscUtilsLVM;
using VolumeFsSharp.UnsupportedFilesystems.FAT;
using VolumeFsSharp.UnsupportedFilesystems.JFS;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// xUnit runs test classes that share the "Tweaks" collection one after another, so the tweak
    /// values set with WithTweaks cannot leak into another running test.
    /// </summary>
    [Collection("Tweaks")]
    public class VolumeFsSharpTests
    {
        /// <summary>
        /// Writes the OEM name the FAT probe looks for over mkfs.fat's own, at byte 3 of the boot sector.
        /// </summary>
        private static void PatchOemName(string image, long offset = 0)
        {
            using (var f = File.OpenWrite(image))
            {
                // The OEM name field sits in bytes 3 to 10 of the boot sector, after the jump
                // instruction. The offset lets this patch a file system inside a partition, such
                // as 2048 * 512 = 1048576 in the partitioned test.
                f.Position = offset + 3;
                f.Write(Encoding.ASCII.GetBytes("MSDOS5.0"), 0, 8);
            }
        }

        [Fact]
        public void DetectorConstructsTheFileSystemOfEachVolumeAndSkipsTheUnknown()
        {
            using (var images = new FsImages())
            {
                // 8 << 20 is 8 MiB and 16 << 20 is 16 MiB. The NTFS image gets an empty callback,
                // so nothing is written into it.
                string fat = images.Blank("fat.img", 8 << 20), rawFat = images.Blank("rawfat.img", 8 << 20);
                string jfs = images.Blank("jfs.img", 16 << 20), ntfs = images.Ntfs("ntfs.img", 8 << 20, mnt => { });
                FsImages.Run("mkfs.vfat", fat);
                FsImages.Run("mkfs.vfat", rawFat);
                // Only one of the two identical FAT images is patched, so the detector must
                // recognise one by its OEM name and the other without it.
                PatchOemName(fat);
                FsImages.Run("jfs_mkfs", $"-q {jfs}");
                // The order of this array fixes both the expected type order and the identifiers
                // v0 to v3 below.
                var disks = new[] { ntfs, fat, rawFat, jfs }.Select(p => new FileDisk(p)).ToList();
                try
                {
                    // ntfs-3g leaves an empty $LogFile
                    TweaksCollection.WithTweaks("t_disableJournalProcessing=1\n", () =>
                    {
                        // Each disk becomes one volume covering its full size, named "v" plus its
                        // index.
                        var volumes = disks.Select((d, i) => (IVolume)new PartitionOverRawSample(d, d.Size.Bytes, "v" + i)).ToList();

                        var found = new VolumeFsDetector().DetectFsPerVolumes(volumes);

                        // mkfs.fat's own OEM name is not "MSDOS5.0": the unpatched image is known by its FAT type label
                        Assert.Equal(new[] { FsType.Ntfs, FsType.FAT32, FsType.FAT32, FsType.JFS }, found.Select(f => f.FileSystemInfo.Type).ToArray());
                        Assert.Equal(new[] { "v0", "v1", "v2", "v3" }, found.Select(f => f.VolumeIdentifier.GenericId));
                        Assert.IsType<FatFs>(found[1]);
                        Assert.IsType<FatFs>(found[2]);
                        Assert.IsType<JfsFileSystem>(found[3]);
                        // A FAT volume is detected and typed, but listing its root directory is
                        // not implemented.
                        Assert.Throws<System.NotImplementedException>(() => found[1].GetRootDir());
                    });
                }
                finally
                {
                    // Runs in finally so every image file is released even when an assertion
                    // fails.
                    disks.ForEach(d => d.Dispose());
                }
            }
        }

        [Fact]
        public void VolumeManagerOverAPartitionGivesLogicalVolumesThatReadBack()
        {
            using (var images = new FsImages())
            {
                string image = images.Blank("disk.img", 32 << 20);
                // The sfdisk script makes partition 1 at sector 2048 with 16384 sectors (8 MiB,
                // type c, FAT32 LBA). It makes partition 2 at sector 18432 = 2048 + 16384 with
                // 8192 sectors (type 83, Linux), left blank.
                FsImages.Run("sfdisk", $"-q {image}", "label: dos\n2048,16384,c\n18432,8192,83\n");
                // --offset counts 512-byte sectors, and the trailing 8192 counts 1 KiB blocks, so
                // the FAT file system exactly fills partition 1.
                FsImages.Run("mkfs.vfat", $"--offset=2048 {image} 8192");
                PatchOemName(image, 2048 * 512);
                using (var disk = new FileDisk(image))
                {
                    var manager = new VolumeManager(new VirtualDiskOverDiskPartition(disk));
                    var volumes = manager.GetLogicalVolumes()
                        .Select(info => (IVolume)new LogicalVolume(info, (ulong)info.Length, new[] { disk })).ToList();

                    Assert.Equal(new ulong[] { 16384 * 512, 8192 * 512 }, volumes.Select(v => v.SizeInBytes));
                    Assert.All(volumes, v => Assert.Equal(VolumeIdType.Logical, v.VolumeIdentifier.Type));
                    // Byte 4096 of the first volume must equal byte 1048576 + 4096 = 1052672 of
                    // the disk, which shows reads are shifted by the partition start.
                    Assert.Equal(disk.ReadFully(2048 * 512 + 4096, 512), volumes[0].ReadFully(4096, 512));
                    var found = new VolumeFsDetector().DetectFsPerVolumes(volumes);
                    // The blank second partition yields no file system, so exactly one result
                    // comes back, tied to the first volume.
                    Assert.Equal(FsType.FAT32, found.Single().FileSystemInfo.Type);
                    Assert.Equal(volumes[0].VolumeIdentifier, found.Single().VolumeIdentifier);
                }
            }
        }
    }
}
