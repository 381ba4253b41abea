// Stand-in for Azure itself (compute and storage), which can't be reached here: the managed disks and
// their bytes, snapshots with their read access, and page blobs with their metadata and copy, all held
// in memory. The stand-in proxies beside this file answer the product's calls from it.
using System;
using System.Collections.Generic;
using Ixdavan.Infra.SystemWrappers;
using Ixdavan.Platform.PublicCloud.DTO.Azure;

namespace Ixdavan.Stubs.Azure
{
    /// <summary>
    /// The in-memory Azure the stand-in proxies share. A blob copy moves copyBytesPerPoll bytes each
    /// time its state is read; a snapshot's access Uri holds until revoked or until its time runs out.
    /// </summary>
    public class InMemoryAzure
    {
        internal class Snapshot
        {
            public byte[] Data;
            public Uri AccessUri;
            public DateTime AccessExpiresUtc;
        }

        internal class Blob
        {
            public byte[] Data = new byte[0];
            public Dictionary<string, string> Metadata = new Dictionary<string, string>();
            public Uri CopySource;
            public AzureBlobCopyStatus CopyStatus;
            public long BytesCopied;
            public long CopyTotalBytes;
            public string CopyStatusDescription;
        }

        private readonly Dictionary<string, byte[]> m_managedDisks = new Dictionary<string, byte[]>();
        private int m_lastId;

        public InMemoryAzure(IClock clock, int copyBytesPerPoll)
        {
            Clock = clock;
            CopyBytesPerPoll = copyBytesPerPoll;
        }

        internal object SyncRoot { get; } = new object();

        internal IClock Clock { get; }

        internal int CopyBytesPerPoll { get; }

        internal Dictionary<string, Snapshot> Snapshots { get; } = new Dictionary<string, Snapshot>();

        internal Dictionary<Uri, Blob> Blobs { get; } = new Dictionary<Uri, Blob>();

        public void AddManagedDisk(string managedDiskId, byte[] data)
        {
            lock (SyncRoot)
            {
                m_managedDisks[managedDiskId] = (byte[])data.Clone();
            }
        }

        public byte[] GetBlobBytes(Uri blobUri)
        {
            lock (SyncRoot)
            {
                return (byte[])GetBlob(blobUri).Data.Clone();
            }
        }

        public bool HasSnapshot(string snapshotId)
        {
            lock (SyncRoot)
            {
                return Snapshots.ContainsKey(snapshotId);
            }
        }

        internal int NextId()
        {
            return ++m_lastId;
        }

        internal byte[] GetManagedDisk(string managedDiskId)
        {
            byte[] data;
            if (!m_managedDisks.TryGetValue(managedDiskId, out data))
            {
                throw new InvalidOperationException($"404 ResourceNotFound: managed disk '{managedDiskId}' was not found.");
            }
            return data;
        }

        internal Snapshot GetSnapshot(string snapshotId)
        {
            Snapshot snapshot;
            if (!Snapshots.TryGetValue(snapshotId, out snapshot))
            {
                throw new InvalidOperationException($"404 ResourceNotFound: snapshot '{snapshotId}' was not found.");
            }
            return snapshot;
        }

        internal Blob GetBlob(Uri blobUri)
        {
            Blob blob;
            if (!Blobs.TryGetValue(blobUri, out blob))
            {
                throw new InvalidOperationException($"404 BlobNotFound: blob '{blobUri}' does not exist.");
            }
            return blob;
        }

        /// <summary>
        /// The snapshot the access Uri reads, or null when no snapshot has that Uri or its time ran out.
        /// </summary>
        internal Snapshot FindReadableSnapshot(Uri accessUri)
        {
            foreach (Snapshot snapshot in Snapshots.Values)
            {
                if (snapshot.AccessUri == accessUri)
                {
                    return Clock.UtcNow <= snapshot.AccessExpiresUtc ? snapshot : null;
                }
            }
            return null;
        }
    }
}
