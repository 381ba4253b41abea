using System;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.DTO;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Undo
{
    /// <summary>
    /// Azure calls made on behalf of a protection group, so what they create can be undone with it.
    /// </summary>
    public interface IAzureProxyWithUndo
    {
        /// <summary>
        /// Makes a snapshot of the managed disk in the resource group and returns the snapshot id.
        /// </summary>
        Task<string> CreateSnapshotFromManagedDiskAsync(ProtectionGroupIdentifier protectionGroupIdentifier, string managedDiskId, string resourceGroupName);

        /// <summary>
        /// Grants read access to the snapshot for the given time and returns its access Uri.
        /// </summary>
        Task<Uri> GetSnapshotAccessUriAsync(ProtectionGroupIdentifier protectionGroupIdentifier, string snapshotId, TimeSpan timeout);

        /// <summary>
        /// Starts copying the source into the target page blob with the given metadata.
        /// </summary>
        Task<BlobRef> CopyBlobFromManagedStorageAsync(ProtectionGroupIdentifier protectionGroupIdentifier, Uri sourceUri, BlobRef targetBlobRef, PublicCloudResourceTagsCollection metadata);
    }
}
