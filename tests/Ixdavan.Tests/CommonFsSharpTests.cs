/*
 * Builds small disk images with sfdisk inside a disposable FsImages set, opens them as FileDisk
 * and checks the partitions the provider factory reports. Two MBR cases cover an extended
 * partition with and without logical ones, and a GPT case covers a disk whose MBR is protective,
 * plus a blank disk.
 */
using System;
using System.Linq;
using CommonFsSharp;
using CommonFsSharp.Partition;
using CommonFsSharp.Volume;
using Xunit;

namespace Ixdavan.Tests
{
    public class CommonFsSharpTests
    {
        [Fact]
        public void MbrPartitionsIncludeTheLogicalOnesOfTheExtendedChain()
        {
            using (var images = new FsImages())
            {
                string image = images.Blank("mbr.img", 32 << 20);
                // The script makes one primary Linux partition, an extended one at 8192 and two
                // logical ones inside it; the expected list holds the primary and both logical
                // ones but not the extended container, with type codes 83, 7 and c mapped to
                // LinuxNativeAny, WindowsAny and FAT32.
                FsImages.Run("sfdisk", $"-q {image}", "label: dos\nlabel-id: 0x12345678\n2048,4096,83\n8192,40000,5\n10240,2048,7\n14336,4096,c\n");
                using (var disk = new FileDisk(image))
                {
                    var partitions = new PartitionsProviderFactory().Create(disk).GetPartitions();

                    // Byte offsets and sizes are divided by 512 to compare them with the sector
                    // numbers in the script.
                    Assert.Equal(new ulong[] { 2048, 10240, 14336 }, partitions.Select(p => p.StartBytes / 512));
                    Assert.Equal(new ulong[] { 4096, 2048, 4096 }, partitions.Select(p => p.SizeInBytes / 512));
                    Assert.Equal(new[] { FsType.LinuxNativeAny, FsType.WindowsAny, FsType.FAT32 }, partitions.Select(p => p.PartitionTypeHint).ToArray());
                    Assert.All(partitions, p => Assert.Equal(VolumeIdType.Mbr, p.VolumeIdentifier.Type));
                    // Each partition carries the script's label-id as its disk signature.
                    Assert.All(partitions, p => Assert.Equal(0x12345678u, p.VolumeIdentifier.DiskSignature));
                }
            }
        }

        [Fact]
        public void AnExtendedPartitionWithoutLogicalOnesKeepsThePrimaryOnes()
        {
            using (var images = new FsImages())
            {
                string image = images.Blank("mbr.img", 32 << 20);
                // With no logical ones in the extended partition, only the primary at 2048 is
                // returned.
                FsImages.Run("sfdisk", $"-q {image}", "label: dos\n2048,4096,83\n8192,40000,5\n");
                using (var disk = new FileDisk(image))
                {
                    var partitions = new PartitionsProviderFactory().Create(disk).GetPartitions();

                    Assert.Equal(new ulong[] { 2048 }, partitions.Select(p => p.StartBytes / 512));
                    Assert.Equal(VolumeIdType.Mbr, partitions.Single().VolumeIdentifier.Type);
                }
            }
        }

        [Fact]
        public void AProtectiveMbrFallsThroughToGptAndAnEmptyDiskHasNoPartitions()
        {
            using (var images = new FsImages())
            {
                string image = images.Blank("gpt.img", 32 << 20);
                // The protective MBR that sfdisk writes for a GPT label is passed over in favour
                // of the GPT entries; only the first entry sets a uuid, so only its volume GUID is
                // checked.
                FsImages.Run("sfdisk", $"-q {image}", "label: gpt\nlabel-id: 11111111-2222-3333-4444-555555555555\n"
                    + "start=2048, size=8192, type=EBD0A0A2-B9E5-4433-87C0-68B6B72699C7, uuid=AAAAAAAA-0000-0000-0000-000000000001\n"
                    + "start=10240, size=4096, type=0FC63DAF-8483-4772-8E79-3D69D8477DE4\n");
                string empty = images.Blank("empty.img", 1 << 20);
                using (var disk = new FileDisk(image))
                using (var emptyDisk = new FileDisk(empty))
                {
                    var partitions = new PartitionsProviderFactory().Create(disk).GetPartitions();

                    Assert.Equal(new ulong[] { 2048, 10240 }, partitions.Select(p => p.StartBytes / 512));
                    Assert.Equal(new ulong[] { 8192, 4096 }, partitions.Select(p => p.SizeInBytes / 512));
                    Assert.Equal(new[] { FsType.WindowsAny, FsType.LinuxNativeAny }, partitions.Select(p => p.PartitionTypeHint).ToArray());
                    Assert.Equal(VolumeIdType.Gpt, partitions[0].VolumeIdentifier.Type);
                    Assert.Equal(new Guid("11111111-2222-3333-4444-555555555555"), partitions[0].VolumeIdentifier.DiskGuid);
                    Assert.Equal(new Guid("AAAAAAAA-0000-0000-0000-000000000001"), partitions[0].VolumeIdentifier.VolumeGuid);

                    // A blank 1 MiB image with no label gives an empty list rather than an
                    // exception.
                    Assert.Empty(new PartitionsProviderFactory().Create(emptyDisk).GetPartitions());
                }
            }
        }
    }
}
