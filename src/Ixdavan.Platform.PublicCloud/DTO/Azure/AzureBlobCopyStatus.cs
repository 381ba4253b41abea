/*
 * The states a blob copy reports: Pending, then one of three outcomes.
 */
namespace Ixdavan.Platform.PublicCloud.DTO.Azure
{
    public enum AzureBlobCopyStatus
    {
        Pending,
        Success,
        Aborted,
        Failed
    }
}
