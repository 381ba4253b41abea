// Stand-in for the product's Azure compute proxy (IAzureComputeProxy), which calls Azure compute: it
// answers from the in-memory Azure (InMemoryAzure).
using System;
using System.Threading.Tasks;
using Ixdavan.Platform.PublicCloud.Interfaces.Azure;

namespace Ixdavan.Stubs.Azure
{
    public class InMemoryAzureComputeProxy : IAzureComputeProxy
    {
        private readonly InMemoryAzure m_azure;

        public InMemoryAzureComputeProxy(InMemoryAzure azure)
        {
            m_azure = azure;
        }

        public Task RevokeSnapshotAccessUriAsync(string snapshotId)
        {
            lock (m_azure.SyncRoot)
            {
                m_azure.GetSnapshot(snapshotId).AccessUri = null;
                return Task.FromResult(0);
            }
        }

        /// <summary>
        /// A snapshot whose access is still granted can't be deleted.
        /// </summary>
        public Task DeleteSnapshotAsync(string snapshotId)
        {
            lock (m_azure.SyncRoot)
            {
                InMemoryAzure.Snapshot snapshot = m_azure.GetSnapshot(snapshotId);
                if (snapshot.AccessUri != null && m_azure.Clock.UtcNow <= snapshot.AccessExpiresUtc)
                {
                    throw new InvalidOperationException($"409 OperationNotAllowed: snapshot '{snapshotId}' has active access.");
                }
                m_azure.Snapshots.Remove(snapshotId);
                return Task.FromResult(0);
            }
        }
    }
}
