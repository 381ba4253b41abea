/*
 * Parses the index root attribute of a directory and keeps what is needed to fetch child nodes
 * from the index allocation stream. Building the root node here recursively loads every node
 * reachable from it, because each IndexEntry with a sub-node calls back into GetIndexNode while it
 * is being parsed.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp;
using CommonFsSharp.Interfaces;

namespace NtfsSharp.Index
{
    class IndexRoot
    {
        public static int NODE_START_OFFSET = 0x10;

        private uint m_bytesPerIndexRecord;
        private byte m_clustersPerIndexRecord;
        private IndexNode m_node;
        private IContentProvider m_indexAllocation;
        private uint m_clusterUnits;
        private uint m_sectorSizeBytes;

        public IndexRoot(MftRecordAttribute attribute, IContentProvider indexAllocation, uint sectorSizeBytes)
        {
            if (attribute.Type != MftRecordAttribute.AttibuteType.IndexRoot)
                throw new Exception("wrong type " + attribute.Type);

            var data = attribute.ReadFully(0, (uint)attribute.GetContentLength());
            var arr = new PartialArray(data, 0, 16);

            m_bytesPerIndexRecord = arr.ToUInt32(8);


            // Chooses the unit a VCN counts: whole clusters when an index record fills at least
            // one cluster, otherwise sectors. For example, 4096-byte records on 4096-byte clusters
            // give a unit of 4096, while on 65536-byte clusters with 512-byte sectors the unit is
            // 512.
            if (m_bytesPerIndexRecord >= attribute.ClusterSizeBytes)
                m_clusterUnits = attribute.ClusterSizeBytes;
            else
                m_clusterUnits = sectorSizeBytes;

            m_sectorSizeBytes = sectorSizeBytes;

            m_clustersPerIndexRecord = arr.ToByte(12);
            m_indexAllocation = indexAllocation;

            m_node = new IndexNode(new PartialArray(data, NODE_START_OFFSET), this);
        }

        internal IndexNode GetIndexNode(ulong subnodeVcn)
        {
            if (subnodeVcn % m_clustersPerIndexRecord != 0)
            {
                throw new NotSupportedException(
                    "Unexpected vcn (not a multiple of clusters-per-index-record): vcn=" + subnodeVcn +
                    " rcpir=" + m_clustersPerIndexRecord);
            }
            // For example, VCN 8 with a unit of 512 reads m_bytesPerIndexRecord bytes starting at
            // offset 4096.
            var buf = m_indexAllocation.ReadFully(subnodeVcn * m_clusterUnits, m_bytesPerIndexRecord);
            var record = new IndexRecord(subnodeVcn, buf, this, m_sectorSizeBytes);
            return record.Node;
        }

        public IEnumerable<IndexEntry> GetEntries()
        {
            return m_node.GetEntries();
        }
    }
}
