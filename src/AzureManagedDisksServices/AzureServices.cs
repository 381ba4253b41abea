/*
 * Holds the managed-disk copy service supplied at construction and exposes it unchanged.
 */
namespace AzureManagedDisksServices
{
    public class AzureServices : IAzureServices
    {
        public AzureServices(IAzureCopyManagedDisksService copyManagedDiskService)
        {
            CopyManagedDiskService = copyManagedDiskService;
        }

        public IAzureCopyManagedDisksService CopyManagedDiskService { get; }
    }
}
