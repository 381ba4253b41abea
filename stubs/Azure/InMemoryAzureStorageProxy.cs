// Stand-in for the product's Azure storage proxy (IAzureStorageProxy), which calls Azure storage: it
// answers from the in-memory Azure (InMemoryAzure), and moves a pending copy on each time its state is read.
using System;
using System.IO;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;

namespace Ixdavan.Stubs.Azure
{
    public class InMemoryAzureStorageProxy : IAzureStorageProxy
    {
        private readonly InMemoryAzure m_azure;

        public InMemoryAzureStorageProxy(InMemoryAzure azure)
        {
            m_azure = azure;
        }

        /// <summary>
        /// Copies the next bytes of a pending copy while its source can be read, else fails it; null
        /// for a blob that was never a copy's target.
        /// </summary>
        public Task<AzureBlobCopyState> GetCopyBlobStateAsync(BlobRef blobRef)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Blob blob = m_azure.GetBlob(blobRef.Uri);
                if (blob.CopySource == null)
                {
                    return Task.FromResult<AzureBlobCopyState>(null);
                }
                if (blob.CopyStatus == AzureBlobCopyStatus.Pending)
                {
                    InMemoryAzure.Snapshot source = m_azure.FindReadableSnapshot(blob.CopySource);
                    if (source == null)
                    {
                        blob.CopyStatus = AzureBlobCopyStatus.Failed;
                        blob.CopyStatusDescription = $"403 CannotVerifyCopySource: '{blob.CopySource}' can't be read.";
                    }
                    else
                    {
                        // Unlike Azure, a copy moves forward only when its state is read, by at
                        // most CopyBytesPerPoll bytes each time. For example, a 1,000-byte source
                        // at 400 bytes per read reaches Success on the third read.
                        int count = (int)Math.Min(m_azure.CopyBytesPerPoll, blob.CopyTotalBytes - blob.BytesCopied);
                        Array.Copy(source.Data, blob.BytesCopied, blob.Data, blob.BytesCopied, count);
                        blob.BytesCopied += count;
                        if (blob.BytesCopied == blob.CopyTotalBytes)
                        {
                            blob.CopyStatus = AzureBlobCopyStatus.Success;
                        }
                    }
                }
                return Task.FromResult(new AzureBlobCopyState(blob.CopyStatus, blob.BytesCopied, blob.CopyTotalBytes, blob.CopyStatusDescription));
            }
        }

        /// <summary>
        /// Stops a pending copy and leaves the blob empty; a blob with no pending copy can't be aborted.
        /// </summary>
        public Task AbortCopyBlobAsync(BlobRef blobRef)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Blob blob = m_azure.GetBlob(blobRef.Uri);
                if (blob.CopySource == null || blob.CopyStatus != AzureBlobCopyStatus.Pending)
                {
                    throw new InvalidOperationException($"409 NoPendingCopyOperation: blob '{blobRef.Uri}' has no pending copy.");
                }
                blob.CopyStatus = AzureBlobCopyStatus.Aborted;
                blob.CopyStatusDescription = "Aborted by the caller.";
                blob.Data = new byte[0];
                return Task.FromResult(0);
            }
        }

        public Task<string> GetBlobMetadataAsync(BlobRef blobRef, string key)
        {
            lock (m_azure.SyncRoot)
            {
                string value;
                m_azure.GetBlob(blobRef.Uri).Metadata.TryGetValue(key, out value);
                return Task.FromResult(value);
            }
        }

        public Task<bool> RemoveBlobMetadataAsync(BlobRef blobRef, string key)
        {
            lock (m_azure.SyncRoot)
            {
                return Task.FromResult(m_azure.GetBlob(blobRef.Uri).Metadata.Remove(key));
            }
        }

        public Task<long> GetPageBlobSizeAsync(BlobRef blobRef)
        {
            lock (m_azure.SyncRoot)
            {
                return Task.FromResult((long)m_azure.GetBlob(blobRef.Uri).Data.Length);
            }
        }

        /// <summary>
        /// A page blob's size is a whole number of 512-byte pages.
        /// </summary>
        public Task ResizePageBlobAsync(BlobRef blobRef, long sizeInBytes)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Blob blob = m_azure.GetBlob(blobRef.Uri);
                if (sizeInBytes < 0 || sizeInBytes % 512 != 0)
                {
                    throw new InvalidOperationException($"400 InvalidHeaderValue: {sizeInBytes} is not a page blob size.");
                }
                Array.Resize(ref blob.Data, (int)sizeInBytes);
                return Task.FromResult(0);
            }
        }

        public Task DownloadBlobAsync(BlobRef blobRef, Stream target, ulong offset, ulong length)
        {
            lock (m_azure.SyncRoot)
            {
                byte[] data = m_azure.GetBlob(blobRef.Uri).Data;
                if (offset + length > (ulong)data.Length)
                {
                    throw new InvalidOperationException($"416 InvalidRange: bytes {offset}+{length} are beyond the blob's {data.Length}.");
                }
                target.Write(data, (int)offset, (int)length);
                return Task.FromResult(0);
            }
        }
    }
}
