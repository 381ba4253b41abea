using System.IO;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;

namespace Ixdavan.Platform.PublicCloud.Interfaces.Azure
{
    /// <summary>
    /// Azure storage: page blobs, their copies and their metadata.
    /// </summary>
    public interface IAzureStorageProxy
    {
        Task<AzureBlobCopyState> GetCopyBlobStateAsync(BlobRef blobRef);

        Task AbortCopyBlobAsync(BlobRef blobRef);

        /// <summary>
        /// Returns the blob's metadata value for the key, or null when it has none.
        /// </summary>
        Task<string> GetBlobMetadataAsync(BlobRef blobRef, string key);

        /// <summary>
        /// Removes the key from the blob's metadata; false when it was not there.
        /// </summary>
        Task<bool> RemoveBlobMetadataAsync(BlobRef blobRef, string key);

        Task<long> GetPageBlobSizeAsync(BlobRef blobRef);

        Task ResizePageBlobAsync(BlobRef blobRef, long sizeInBytes);

        /// <summary>
        /// Writes length bytes of the blob, from offset on, to the stream.
        /// </summary>
        Task DownloadBlobAsync(BlobRef blobRef, Stream target, ulong offset, ulong length);
    }
}
