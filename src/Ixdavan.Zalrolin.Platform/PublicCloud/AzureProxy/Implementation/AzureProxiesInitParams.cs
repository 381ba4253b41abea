using Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud.Azure;

namespace Ixdavan.Zalrolin.Platform.PublicCloud.AzureProxy.Implementation
{
    /// <summary>
    /// Settings the Azure proxies and the services over them start with.
    /// </summary>
    public class AzureProxiesInitParams
    {
        public AzureProxiesInitParams(ResourceGroupIdentifier snapshotsResourceGroupId)
        {
            SnapshotsResourceGroupId = snapshotsResourceGroupId;
        }

        /// <summary>
        /// The resource group the temporary snapshots are made in.
        /// </summary>
        public ResourceGroupIdentifier SnapshotsResourceGroupId { get; }
    }
}
