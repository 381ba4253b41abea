/*
 * Tests the managed-disk copy service against an in-memory Azure fake: each test adds a disk
 * image, starts a copy to a page blob, polls its state and then finalizes or aborts it. The
 * storage, compute and undo proxies all wrap one InMemoryAzure, so disks added through m_azure are
 * what the service copies, and blob bytes can be read back afterwards. Disk images are data
 * followed by a 512-byte fixed VHD footer, so the tests can check that a valid footer is trimmed
 * and a broken one is kept.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AzureManagedDisksServices;
using Ixdavan.Infra.SystemWrappers;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;
using Ixdavan.Stubs.Azure;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud.Azure;
using Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Implementation;
using Xunit;

namespace Ixdavan.Tests
{
    public class AzureManagedDisksTests
    {
        private const string c_diskId = "/resourceGroups/rg/providers/Microsoft.Compute/disks/disk1";
        /// <summary>
        /// Blob metadata key the tests read to find the snapshot the copy was made from; finalizing
        /// clears it.
        /// </summary>
        private const string c_snapshotKey = "Ixdavan_snapshot_id";
        private static readonly ProtectionGroupIdentifier s_vpg = new ProtectionGroupIdentifier("vpg1");
        private readonly BlobRef m_target = new BlobRef(new Uri("https://account.blob.azure.invalid/vhds/disk1.vhd"));
        /// <summary>
        /// Settable clock handed to the fake, so a test can move time past a copy's access window
        /// without waiting.
        /// </summary>
        private readonly TestClock m_clock = new TestClock();
        private readonly InMemoryAzure m_azure;
        private readonly InMemoryAzureStorageProxy m_storage;
        private readonly IAzureCopyManagedDisksService m_service;

        public AzureManagedDisksTests()
        {
            m_azure = new InMemoryAzure(m_clock, 1024);
            m_storage = new InMemoryAzureStorageProxy(m_azure);
            // Only the copy service is real; each proxy it is given reads and writes the same fake
            // state.
            IAzureServices services = new AzureServices(new AzureCopyManagedDisksService(m_storage, new InMemoryAzureComputeProxy(m_azure),
                new InMemoryAzureProxyWithUndo(m_azure), new AzureProxiesInitParams(new ResourceGroupIdentifier("snapshots-rg"))));
            m_service = services.CopyManagedDiskService;
        }

        [Fact]
        public async Task CopiesManagedDiskToPageBlobAndTrimsItsFooter()
        {
            // 4096 data bytes plus the 512-byte footer make 4608, the TotalBytes the state reports
            // below.
            byte[] disk = MakeDisk(4096);
            m_azure.AddManagedDisk(c_diskId, disk);

            BlobRef blob = await m_service.StartCopyManagedDiskToUnmanagedStorageAsync(c_diskId, m_target, TimeSpan.FromHours(1), "site1", s_vpg);
            string snapshotId = await m_storage.GetBlobMetadataAsync(blob, c_snapshotKey);
            Assert.True(m_azure.HasSnapshot(snapshotId));
            Assert.Equal("site1", await m_storage.GetBlobMetadataAsync(blob, "SiteID"));

            // A single state call leaves the copy Pending with part of it copied; later polls run
            // it to Success.
            AzureBlobCopyState state = await m_service.GetCopyBlobStateAsync(blob);
            Assert.Equal(AzureBlobCopyStatus.Pending, state.Status);
            Assert.Equal(1024, state.BytesCopied);
            Assert.Equal(4608, state.TotalBytes);
            Assert.Equal(AzureBlobCopyStatus.Success, (await PollUntilDoneAsync(blob)).Status);

            // Finalizing trims the valid footer, leaving only the first 4096 bytes, and deletes
            // the snapshot and its metadata key.
            await m_service.FinalizeCopyBlobAsync(blob);
            Assert.Equal(disk.Take(4096), m_azure.GetBlobBytes(blob.Uri));
            Assert.False(m_azure.HasSnapshot(snapshotId));
            Assert.Null(await m_storage.GetBlobMetadataAsync(blob, c_snapshotKey));
        }

        [Fact]
        public async Task CopyOfAMissingDiskFailsAndNoBlobIsMade()
        {
            // With no disk added, starting the copy fails in the compute layer, and the later
            // state call fails because no target blob was made.
            var ex = await Assert.ThrowsAsync<CloudComputeException>(() =>
                m_service.StartCopyManagedDiskToUnmanagedStorageAsync(c_diskId, m_target, TimeSpan.FromHours(1), "site1", s_vpg));
            Assert.Contains(c_diskId, ex.Message);
            Assert.Contains("404 ResourceNotFound", ex.Message);
            await Assert.ThrowsAsync<CloudStorageException>(() => m_service.GetCopyBlobStateAsync(m_target));
        }

        [Fact]
        public async Task AbortedCopyStopsAndFinalizingStillDeletesTheSnapshot()
        {
            m_azure.AddManagedDisk(c_diskId, MakeDisk(4096));
            BlobRef blob = await m_service.StartCopyManagedDiskToUnmanagedStorageAsync(c_diskId, m_target, TimeSpan.FromHours(1), "site1", s_vpg);
            string snapshotId = await m_storage.GetBlobMetadataAsync(blob, c_snapshotKey);
            // One poll is made first so the abort catches the copy part way, with 1024 bytes done.
            await m_service.GetCopyBlobStateAsync(blob);

            await m_service.AbortCopyBlobAsync(blob);
            AzureBlobCopyState state = await m_service.GetCopyBlobStateAsync(blob);
            Assert.Equal(AzureBlobCopyStatus.Aborted, state.Status);
            Assert.Equal(1024, state.BytesCopied);
            // A second abort finds no pending copy and throws, so abort cannot be repeated.
            var ex = await Assert.ThrowsAsync<CloudStorageException>(() => m_service.AbortCopyBlobAsync(blob));
            Assert.Contains("NoPendingCopyOperation", ex.Message);

            // Finalizing an aborted copy still removes the snapshot, and the blob is left with no
            // bytes.
            await m_service.FinalizeCopyBlobAsync(blob);
            Assert.Empty(m_azure.GetBlobBytes(blob.Uri));
            Assert.False(m_azure.HasSnapshot(snapshotId));
        }

        [Fact]
        public async Task CopyFailsWhenTheSnapshotAccessTimesOut()
        {
            m_azure.AddManagedDisk(c_diskId, MakeDisk(4096));
            // The first poll inside the five-minute window still sees Pending; after the
            // six-minute jump the next poll fails, with the bytes copied left at what the first
            // poll reached.
            BlobRef blob = await m_service.StartCopyManagedDiskToUnmanagedStorageAsync(c_diskId, m_target, TimeSpan.FromMinutes(5), "site1", s_vpg);
            Assert.Equal(AzureBlobCopyStatus.Pending, (await m_service.GetCopyBlobStateAsync(blob)).Status);

            m_clock.UtcNow += TimeSpan.FromMinutes(6);
            AzureBlobCopyState state = await PollUntilDoneAsync(blob);
            Assert.Equal(AzureBlobCopyStatus.Failed, state.Status);
            Assert.Equal(1024, state.BytesCopied);
            Assert.Contains("CannotVerifyCopySource", state.StatusDescription);
        }

        [Theory]
        [InlineData("cookie")]
        [InlineData("checksum")]
        public async Task BlobWithoutAValidFooterKeepsItsSize(string fault)
        {
            byte[] disk = MakeDisk(4096);
            int footer = disk.Length - 512;
            // The cookie case breaks the first footer byte but rewrites the checksum, so only the
            // cookie is wrong; the other case flips one bit and leaves the checksum stale.
            if (fault == "cookie")
            {
                disk[footer] = (byte)'C';
                WriteChecksum(disk, footer);
            }
            else
            {
                disk[footer + 100] ^= 1;
            }
            m_azure.AddManagedDisk(c_diskId, disk);

            BlobRef blob = await m_service.StartCopyManagedDiskToUnmanagedStorageAsync(c_diskId, m_target, TimeSpan.FromHours(1), "site1", s_vpg);
            Assert.Equal(AzureBlobCopyStatus.Success, (await PollUntilDoneAsync(blob)).Status);
            await m_service.FinalizeCopyBlobAsync(blob);
            // With either fault the footer is not trimmed, so the blob keeps all 4608 bytes.
            Assert.Equal(disk, m_azure.GetBlobBytes(blob.Uri));
        }

        /// <summary>
        /// The loop has no attempt limit; it returns only once the status leaves Pending, whatever
        /// that final status is.
        /// </summary>
        private async Task<AzureBlobCopyState> PollUntilDoneAsync(BlobRef blob)
        {
            AzureBlobCopyState state;
            do
            {
                state = await m_service.GetCopyBlobStateAsync(blob);
            }
            while (state.Status == AzureBlobCopyStatus.Pending);
            return state;
        }

        /// <summary>
        /// A fixed disk image: the data, then its 512-byte footer.
        /// </summary>
        private static byte[] MakeDisk(int dataLength)
        {
            // Returns dataLength + 512 bytes, e.g. 4096 gives 4608, with both footer sizes set to
            // dataLength.
            return FsImages.Bytes(dataLength, dataLength).Concat(MakeFooter(dataLength)).ToArray();
        }

        /// <summary>
        /// A fixed-disk footer as the public VHD format lays it out (big-endian fields).
        /// </summary>
        private static byte[] MakeFooter(long diskSize)
        {
            var footer = new byte[512];
            System.Text.Encoding.ASCII.GetBytes("conectix").CopyTo(footer, 0);
            WriteBigEndian(footer, 8, 2, 4);                  // features: reserved bit
            WriteBigEndian(footer, 12, 0x00010000, 4);        // format version 1.0
            WriteBigEndian(footer, 16, ulong.MaxValue, 8);    // data offset: none for a fixed disk
            WriteBigEndian(footer, 40, (ulong)diskSize, 8);   // original size
            WriteBigEndian(footer, 48, (ulong)diskSize, 8);   // current size
            WriteBigEndian(footer, 60, 2, 4);                 // disk type: fixed
            // The checksum is written last because it sums every other byte of the footer.
            WriteChecksum(footer, 0);
            return footer;
        }

        /// <summary>
        /// Sums all 512 footer bytes except the checksum bytes at 64 to 67 and stores the ones'
        /// complement there, big-endian; the largest sum, 512 × 255 = 130560, fits easily in a
        /// uint.
        /// </summary>
        private static void WriteChecksum(byte[] buffer, int footerOffset)
        {
            uint sum = 0;
            for (int i = 0; i < 512; i++)
            {
                sum += i >= 64 && i < 68 ? 0u : buffer[footerOffset + i];
            }
            WriteBigEndian(buffer, footerOffset + 64, ~sum, 4);
        }

        /// <summary>
        /// Writes the most significant byte first, shifting it down and keeping the low 8 bits;
        /// e.g. 0x00010000 with length 4 gives 00 01 00 00.
        /// </summary>
        private static void WriteBigEndian(byte[] buffer, int offset, ulong value, int length)
        {
            for (int i = 0; i < length; i++)
            {
                buffer[offset + i] = (byte)(value >> (8 * (length - 1 - i)));
            }
        }

        private class TestClock : IClock
        {
            public DateTime UtcNow { get; set; } = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }
    }
}
