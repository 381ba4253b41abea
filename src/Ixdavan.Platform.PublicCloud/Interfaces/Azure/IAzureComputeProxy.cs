using System.Threading.Tasks;

namespace Ixdavan.Platform.PublicCloud.Interfaces.Azure
{
    /// <summary>
    /// Azure compute: managed disks and their snapshots.
    /// </summary>
    public interface IAzureComputeProxy
    {
        /// <summary>
        /// Ends the read access granted to the snapshot.
        /// </summary>
        Task RevokeSnapshotAccessUriAsync(string snapshotId);

        Task DeleteSnapshotAsync(string snapshotId);
    }
}
