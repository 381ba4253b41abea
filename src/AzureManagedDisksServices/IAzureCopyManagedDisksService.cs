/*
 * Declares the managed-disk copy workflow: start copying a disk into a blob, check or abort that
 * copy, and finalize it to trim the VHD footer and delete the source snapshot.
 */
using System;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;
using Ixdavan.Zalrolin.Common.Protection;

namespace AzureManagedDisksServices
{
    public interface IAzureCopyManagedDisksService
    {
        Task<BlobRef> StartCopyManagedDiskToUnmanagedStorageAsync(string managedDiskId, BlobRef targetBlobRef, 
             TimeSpan timeout, string siteIdentifier, ProtectionGroupIdentifier protectionGroupIdentifier);
        Task AbortCopyBlobAsync(BlobRef targetBlobRef);
        Task<AzureBlobCopyState> GetCopyBlobStateAsync(BlobRef targetBlobRef);
        Task FinalizeCopyBlobAsync(BlobRef targetBlobRef);
    }
}
