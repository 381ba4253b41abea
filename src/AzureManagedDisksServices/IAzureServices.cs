/*
 * Adds the managed-disk copy service to the general cloud services contract.
 */
using Ixdavan.Platform.PublicCloud.Interfaces;

namespace AzureManagedDisksServices
{
    public interface IAzureServices : ICloudServices
    {
        IAzureCopyManagedDisksService CopyManagedDiskService { get; }
    }
}
