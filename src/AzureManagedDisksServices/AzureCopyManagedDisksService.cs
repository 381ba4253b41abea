/*
 * Copies an Azure managed disk into a page blob by way of a snapshot, then cleans up after the
 * copy. StartCopyManagedDiskToUnmanagedStorageAsync snapshots the disk, gets an access URI for it
 * and starts a blob copy whose metadata records the snapshot id. GetCopyBlobStateAsync and
 * AbortCopyBlobAsync pass through to the storage proxy. FinalizeCopyBlobAsync trims a trailing
 * 512-byte VHD footer, reads the snapshot id back from the blob metadata, then revokes access to
 * and deletes that snapshot. That metadata entry is the only link between start and finalize, so
 * finalize only cleans up blobs that the start step tagged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Platform.PublicCloud.DTO.Azure;
using Ixdavan.Platform.PublicCloud.DTO;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure.Model;
using Ixdavan.Platform.PublicCloud.Interfaces;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud.Azure;
using Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Implementation;
using Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Undo;
using static Ixdavan.Zalrolin.Platform.Services.Virtualization.VhdServices;
using Ixdavan.Infra.Diagnostics.Monitoring;

namespace AzureManagedDisksServices
{
    public class AzureCopyManagedDisksService : IAzureCopyManagedDisksService
    {
        /// <summary>
        /// Metadata key under which the start step stores the snapshot id on the target blob;
        /// FinalizeCopyBlobAsync reads and removes the same key.
        /// </summary>
        private const string c_targetBlobMetadataKey = "Ixdavan_snapshot_id";
        private readonly IAzureStorageProxy m_storageProxyAsync;
        private readonly IAzureComputeProxy m_computeProxy;
        private readonly IAzureProxyWithUndo m_proxyWithUndo;
        /// <summary>
        /// Resource group where snapshots are created, read once from the init params.
        /// </summary>
        private readonly ResourceGroupIdentifier m_snapshotsResourceGroupId;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        
        public AzureCopyManagedDisksService(IAzureStorageProxy storageProxyAsync, IAzureComputeProxy computeProxy,
            IAzureProxyWithUndo proxyWithUndo, AzureProxiesInitParams azureProxiesInitParams)
        {
            storageProxyAsync.AssertNotNull(nameof(storageProxyAsync));
            computeProxy.AssertNotNull(nameof(computeProxy));
            azureProxiesInitParams.AssertNotNull(nameof(azureProxiesInitParams));
            proxyWithUndo.AssertNotNull(nameof(proxyWithUndo));

            m_storageProxyAsync = storageProxyAsync;
            m_computeProxy = computeProxy;
            m_proxyWithUndo = proxyWithUndo;
            m_snapshotsResourceGroupId = azureProxiesInitParams.SnapshotsResourceGroupId;
        }

        /// <summary>
        /// Returns once the copy has been started, not when it is finished; the returned reference
        /// comes from the copy call and replaces the caller's.
        /// </summary>
        public async Task<BlobRef> StartCopyManagedDiskToUnmanagedStorageAsync(
            string managedDiskId, BlobRef targetBlobRef, TimeSpan timeout, string siteIdentifier, ProtectionGroupIdentifier protectionGroupIdentifier)
        {
            managedDiskId.AssertStringNotNullOrEmpty(nameof(managedDiskId));
            targetBlobRef.AssertNotNull(nameof(targetBlobRef));
            timeout.AssertNotNull(nameof(timeout));
            siteIdentifier.AssertStringNotNullOrEmpty(nameof(siteIdentifier));

            try
            {
                // The snapshot, its access grant and the copy all go through the undo proxy with
                // the protection group; the compute proxy is used only at finalize.
                string snapshotId = await m_proxyWithUndo.CreateSnapshotFromManagedDiskAsync(protectionGroupIdentifier, managedDiskId, m_snapshotsResourceGroupId.ResourceGroupName);
                Uri managedDiskAccessUri = await m_proxyWithUndo.GetSnapshotAccessUriAsync(protectionGroupIdentifier, snapshotId, timeout);
                // A null URI means no access was granted. The exception thrown here is caught
                // below and wrapped again, so it arrives nested inside a second
                // CloudComputeException.
                if (managedDiskAccessUri == null)
                {
                    throw new CloudComputeException($"Failed to grant access Uri from snapshot: {snapshotId}.");
                }

                // The snapshot id under c_targetBlobMetadataKey is the entry FinalizeCopyBlobAsync
                // looks up; the other two tags are not read back here.
                var metadataCollection = new PublicCloudResourceTagsCollection
                {
                    new PublicCloudResourceTag(c_targetBlobMetadataKey, snapshotId),
                    new PublicCloudResourceTag("SiteID", siteIdentifier),
                    new PublicCloudResourceTag("Ixdavan", Ixdavan.Infra.Tweaks.Get<ZTweaksRepository>().IxdavanTagId.Value)
                };
                targetBlobRef = await m_proxyWithUndo.CopyBlobFromManagedStorageAsync(protectionGroupIdentifier, managedDiskAccessUri, targetBlobRef, metadataCollection);
                return targetBlobRef;
            }
            catch (Exception ex)
            {
                // Catches every failure in the sequence, including the null-URI case above, and
                // adds the HTTP-specific detail when the helper can extract it.
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                throw new CloudComputeException($"Failed to copy managed disk: {managedDiskId} to: {targetBlobRef}. {detailedErrorMessage}", ex);
            }
        }

        public async Task<AzureBlobCopyState> GetCopyBlobStateAsync(BlobRef targetBlobRef)
        {
            try
            {
                AzureBlobCopyState blobCopyState = await m_storageProxyAsync.GetCopyBlobStateAsync(targetBlobRef);
                return blobCopyState;
            }
            catch (Exception ex)
            {
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                var errorLogMessage = $"Failed getting copy state of: '{ targetBlobRef.Uri}'. { detailedErrorMessage}.";
                throw new CloudStorageException(errorLogMessage, ex);
            }
        }

        /// <summary>
        /// Only the copy is aborted; the snapshot and its metadata entry on the blob are left as
        /// they are.
        /// </summary>
        public async Task AbortCopyBlobAsync(BlobRef targetBlobRef)
        {
            try
            {
                await m_storageProxyAsync.AbortCopyBlobAsync(targetBlobRef);
            }
            catch (Exception ex)
            {
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                var errorLogMessage = $"Failed aborting copy blob to: '{targetBlobRef.Uri}'. Error message = {detailedErrorMessage}.";
                throw new CloudStorageException(errorLogMessage, ex);
            }
        }

        /// <summary>
        /// Steps run in a fixed order: footer trim, metadata lookup, revoke, delete snapshot,
        /// remove metadata. A failure at any step wraps into CloudStorageException, and the later
        /// steps do not run.
        /// </summary>
        public async Task FinalizeCopyBlobAsync(BlobRef targetBlobRef)
        {
            try
            {
                // Runs before the metadata check, so the footer is trimmed even for blobs that
                // carry no snapshot id.
                await RemoveVhdFooterIfExistsAsync(targetBlobRef);

                //If snapshot id does not exist in metadata, we cannot delete the snapshot - return
                string snapshotId = await m_storageProxyAsync.GetBlobMetadataAsync(targetBlobRef, c_targetBlobMetadataKey);
                // Null, empty or whitespace all count as missing, and finalize ends without error.
                if (string.IsNullOrWhiteSpace(snapshotId))
                {
                    s_logger.Info($"Snapshot id does not exist in target blob: {targetBlobRef.Uri} metadata, returning.");
                    return;
                }

                //It must revoke first befor trying to delete the disk, because that disk is currently being used as the source of a copy operation...
                await m_computeProxy.RevokeSnapshotAccessUriAsync(snapshotId);
                await m_computeProxy.DeleteSnapshotAsync(snapshotId);
                // A false result is only logged, so finalize still completes after the snapshot is
                // deleted.
                bool isRemoved = await m_storageProxyAsync.RemoveBlobMetadataAsync(targetBlobRef, c_targetBlobMetadataKey);
                if (!isRemoved)
                {
                    s_logger.Warn($"Failed to remove metadata from target blob: {targetBlobRef.Uri}.");
                }
            }
            catch (Exception ex)
            {
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                var errorLogMessage = $"Failed finalizing copy blob to: '{targetBlobRef.Uri}'. Error message = {detailedErrorMessage}.";
                throw new CloudStorageException(errorLogMessage, ex);
            }
        }

        /// <summary>
        /// Detects a VHD footer in the last 512 bytes and shrinks the blob to drop it. For example,
        /// a blob of 1,073,742,336 bytes with a valid footer is resized to 1,073,741,824 bytes.
        /// </summary>
        private async Task RemoveVhdFooterIfExistsAsync(BlobRef targetBlobRef)
        {
            // These start as false and -1 so that the catch block can report how far the method
            // got; -1 means the value was never read.
            bool blobHasFooter = false;
            long pageBlobSizeInBytes = -1;
            long blobWithoutFooterBytes = -1;
            try
            {
                pageBlobSizeInBytes = await m_storageProxyAsync.GetPageBlobSizeAsync(targetBlobRef);

                //Page blob size must be greater to the footer bytes
                if (pageBlobSizeInBytes < 512)
                {
                    s_logger.Warn($"page blob: {targetBlobRef.Uri} size is: {pageBlobSizeInBytes} bytes which is less than footer size (512 bytes). Not removing footer.");
                    return;
                }

                //Download last 512 bytes and make sure the VHD footer
                byte[] blobData = await DownloadPageBlobFooterAsync(targetBlobRef, pageBlobSizeInBytes);
                blobHasFooter = blobData.IsValidFooter();

                //If blob has footer which is part of the blob size, resize the page blob
                if (blobHasFooter)
                {
                    blobWithoutFooterBytes = pageBlobSizeInBytes - 512;
                    await m_storageProxyAsync.ResizePageBlobAsync(targetBlobRef, blobWithoutFooterBytes);
                    s_logger.Info($"target page blob: {targetBlobRef.Uri} size with footer was: {pageBlobSizeInBytes} bytes. Resized to: {blobWithoutFooterBytes} bytes.");
                }
                else
                {
                    s_logger.Info($"target page blob: {targetBlobRef.Uri} had no footer. No resize is needed.");
                }
            }
            catch (Exception ex)
            {
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                var errorLogMessage = string.Empty;
                // blobHasFooter turns true only after the footer check passes, so a true value
                // places the failure in the resize step.
                if (blobHasFooter)
                {
                    errorLogMessage = $"Failed resizing page blob:: '{targetBlobRef.Uri}' which has footer. From size: {pageBlobSizeInBytes} bytes to: {blobWithoutFooterBytes}. Error message = {detailedErrorMessage}.";
                }
                else
                {
                    errorLogMessage = $"Page blob: '{targetBlobRef.Uri}' does not have footer. Blob size: {pageBlobSizeInBytes} bytes. Error message = {detailedErrorMessage}.";
                }
                throw new CloudStorageException(errorLogMessage, ex);
            }
        }

        /// <summary>
        /// Downloads the last 512 bytes. For a size of 1,073,742,336, the range starts at offset
        /// 1,073,741,824. The caller has already checked that the size is at least 512, so the
        /// offset cast to ulong never goes negative.
        /// </summary>
        private async Task<byte[]> DownloadPageBlobFooterAsync(BlobRef targetBlobRef, long pageBlobSize)
        {
            byte[] blobDataBytes;
            try
            {
                using (var stream = new MemoryStream())
                {
                    await m_storageProxyAsync.DownloadBlobAsync(targetBlobRef, stream, (ulong)(pageBlobSize - 512), 512UL);
                    // The bytes are copied out of the stream before it is disposed at the end of
                    // the using block.
                    blobDataBytes = stream.ToArray();
                }
                return blobDataBytes;
            }
            catch (Exception ex)
            {
                var detailedErrorMessage = ex.GetSpecificHttpErrorMessageOrDefault();
                var errorLogMessage = $"Failed downloading page blob: '{targetBlobRef.Uri}' footer. Error message = {detailedErrorMessage}.";
                throw new CloudStorageException(errorLogMessage, ex);
            }
        }
    }
}
