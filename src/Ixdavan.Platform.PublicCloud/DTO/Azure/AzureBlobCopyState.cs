namespace Ixdavan.Platform.PublicCloud.DTO.Azure
{
    /// <summary>
    /// Where a blob copy stands: its status, the bytes copied out of the total, and why it failed
    /// or was aborted.
    /// </summary>
    public class AzureBlobCopyState
    {
        public AzureBlobCopyState(AzureBlobCopyStatus status, long bytesCopied, long totalBytes, string statusDescription)
        {
            Status = status;
            BytesCopied = bytesCopied;
            TotalBytes = totalBytes;
            StatusDescription = statusDescription;
        }

        public AzureBlobCopyStatus Status { get; }

        public long BytesCopied { get; }

        public long TotalBytes { get; }

        public string StatusDescription { get; }
    }
}
