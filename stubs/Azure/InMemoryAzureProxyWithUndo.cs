// Stand-in for the product's Azure proxy with undo (IAzureProxyWithUndo), which calls Azure compute and
// storage: it answers from the in-memory Azure (InMemoryAzure) and records no undo.
using System;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.DTO;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Undo;

namespace Ixdavan.Stubs.Azure
{
    public class InMemoryAzureProxyWithUndo : IAzureProxyWithUndo
    {
        private readonly InMemoryAzure m_azure;

        public InMemoryAzureProxyWithUndo(InMemoryAzure azure)
        {
            m_azure = azure;
        }

        public Task<string> CreateSnapshotFromManagedDiskAsync(ProtectionGroupIdentifier protectionGroupIdentifier, string managedDiskId, string resourceGroupName)
        {
            lock (m_azure.SyncRoot)
            {
                byte[] disk = m_azure.GetManagedDisk(managedDiskId);
                string snapshotId = $"/resourceGroups/{resourceGroupName}/providers/Microsoft.Compute/snapshots/snapshot-{m_azure.NextId()}";
                m_azure.Snapshots[snapshotId] = new InMemoryAzure.Snapshot { Data = (byte[])disk.Clone() };
                return Task.FromResult(snapshotId);
            }
        }

        public Task<Uri> GetSnapshotAccessUriAsync(ProtectionGroupIdentifier protectionGroupIdentifier, string snapshotId, TimeSpan timeout)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Snapshot snapshot = m_azure.GetSnapshot(snapshotId);
                snapshot.AccessUri = new Uri($"https://snapshots.azure.invalid/snapshot-{m_azure.NextId()}/abcd?sig={Guid.NewGuid():N}");
                snapshot.AccessExpiresUtc = m_azure.Clock.UtcNow + timeout;
                return Task.FromResult(snapshot.AccessUri);
            }
        }

        public Task<BlobRef> CopyBlobFromManagedStorageAsync(ProtectionGroupIdentifier protectionGroupIdentifier, Uri sourceUri, BlobRef targetBlobRef, PublicCloudResourceTagsCollection metadata)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Snapshot snapshot = m_azure.FindReadableSnapshot(sourceUri);
                if (snapshot == null)
                {
                    throw new InvalidOperationException($"403 CannotVerifyCopySource: '{sourceUri}' can't be read.");
                }
                // Unlike Azure, where a started copy runs on by itself, no bytes move here: the
                // target gets zeroed bytes of the source's length and stays Pending until
                // GetCopyBlobStateAsync reads its state.
                var blob = new InMemoryAzure.Blob
                {
                    Data = new byte[snapshot.Data.Length],
                    CopySource = sourceUri,
                    CopyStatus = AzureBlobCopyStatus.Pending,
                    CopyTotalBytes = snapshot.Data.Length
                };
                foreach (PublicCloudResourceTag tag in metadata)
                {
                    blob.Metadata[tag.Key] = tag.Value;
                }
                m_azure.Blobs[targetBlobRef.Uri] = blob;
                return Task.FromResult(new BlobRef(targetBlobRef.Uri));
            }
        }
    }
}
