/*
 * Presents a volume in which clusters changed by the journal are served from recovered copies,
 * while every other read goes straight to the wrapped volume. A read must stay inside one cluster.
 * For a cluster the recovery engine reports as modified, the whole cluster is read from disk once,
 * passed to the engine and cached. The cache holds at most 30 clusters and evicts the one read
 * least recently. Volume metadata such as total size and identifier is forwarded to the wrapped
 * volume.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Volume;
using Ixdavan.Infra.DataStructures;

namespace NtfsSharp.Journal
{
    internal class JournalContentLayer : IVolume
    {
        private readonly IVolume m_disk;
        private IClusterRecoveryEngine m_recoveryEngine;
        private readonly ulong m_clusterSizeBytes;
        /// <summary>
        /// Keyed by cluster number. Only clusters that have journal modifications are stored here.
        /// </summary>
        private Dictionary<ulong, CachedPage> m_cache;

        public JournalContentLayer(IVolume disk, IClusterRecoveryEngine recoveryEngine, ulong clusterSizeBytes)
        {
            m_disk = disk;
            m_clusterSizeBytes = clusterSizeBytes;
            m_recoveryEngine = recoveryEngine;
            m_cache = new Dictionary<ulong, CachedPage>();
        }

        private class CachedPage
        {
            public byte[] Data { get; }
            public DateTime LastTouched { get; private set; }

            public CachedPage(byte[] data)
            {
                Data = data;
            }

            /// <summary>
            /// Stamping LastTouched on every read is what InsertToCache uses to pick its eviction
            /// victim.
            /// </summary>
            public void ReadFully(byte[] arr, int startOffsetInArr, uint offsetInBlock, uint lengthBytes)
            {
                Array.Copy(Data, offsetInBlock, arr, startOffsetInArr, lengthBytes);
                LastTouched = DateTime.Now;
            }
        }

        public Size Size => Size.FromBytes(m_clusterSizeBytes);

        public uint Read(byte[] arr, int startOffsetInArr, ulong offsetInDiskInBytes, uint lengthBytes)
        {
            // With 4096-byte clusters, offset 10000 maps to cluster 2 at offset 1808 inside it, so
            // at most 2288 bytes can be read there.
            ulong cluster = offsetInDiskInBytes / m_clusterSizeBytes;
            uint offsetInBlock = (uint) (offsetInDiskInBytes % m_clusterSizeBytes);

            // A request that would spill into the next cluster is rejected rather than split,
            // because each cluster may come from a different source.
            if (lengthBytes + offsetInBlock > m_clusterSizeBytes)
                throw new ArgumentOutOfRangeException("crossing clusters");

            if (m_recoveryEngine.HasJournalModifcationsForCluster(cluster))
            {
                CachedPage clusterData;
                if (!m_cache.TryGetValue(cluster, out clusterData))
                {
                    // Recovery runs only on the first read of a cluster; later reads hit the cache
                    // until the page is evicted.
                    var recoveredCluster = RecoverCluster(cluster);
                    clusterData = InsertToCache(cluster, recoveredCluster);
                }

                clusterData.ReadFully(arr, startOffsetInArr, offsetInBlock, lengthBytes);
            }
            else
            {
                m_disk.ReadFully(arr, startOffsetInArr, offsetInDiskInBytes, lengthBytes);
            }

            return lengthBytes;
        }

        private byte[] RecoverCluster(ulong cluster)
        {
            // The full cluster is read, not just the requested range, so that the engine and the
            // cache work on whole clusters.
            var clusterData = m_disk.ReadFully(cluster * m_clusterSizeBytes, (uint)m_clusterSizeBytes);
            var recovered = m_recoveryEngine.RecoverCluster(cluster, clusterData);
            return clusterData;
        }

        private CachedPage InsertToCache(ulong cluster, byte[] clusterData)
        {
            var res = new CachedPage(clusterData);
            // Eviction happens once 30 pages are held, so the count never goes above 30. The scan
            // keeps the first page with the smallest LastTouched.
            if (m_cache.Count > MAX_CACHED_PAGES - 1)
            {
                DateTime oldTime = DateTime.MaxValue;
                ulong oldestCluster = 0;
                foreach (var kvp in m_cache)
                {
                    if (kvp.Value.LastTouched < oldTime)
                    {
                        oldTime = kvp.Value.LastTouched;
                        oldestCluster = kvp.Key;
                    }
                }

                m_cache.Remove(oldestCluster);
            }

            m_cache.Add(cluster, res);
            return res;
        }

        private const int MAX_CACHED_PAGES = 30;

        #region IVolume

        /// <summary>
        /// The remaining IVolume members forward to the wrapped volume unchanged.
        /// </summary>
        public ulong SizeInBytes => m_disk.SizeInBytes;

        public FsType PartitionTypeHint => m_disk.PartitionTypeHint;

        public IReadOnlyCollection<IDiskContentProvider> Disks => m_disk.Disks;

        public VolumeId VolumeIdentifier => m_disk.VolumeIdentifier;

        #endregion
    }
}
