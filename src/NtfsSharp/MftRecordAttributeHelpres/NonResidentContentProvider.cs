/*
 * Maps a non-resident attribute's virtual clusters to disk clusters when its run list is spread
 * over several attribute records. Each record becomes a NonResidentContentProviderNode covering an
 * inclusive StartVcn..EndVcn range. The nodes are kept sorted by StartVcn and checked for overlap
 * after every addition. Lookups can therefore binary-search the nodes by VCN and then delegate to
 * the matching node's own run list. IsMappedToPhysicalSegment also clips its answer to the valid
 * data length recorded in the first node.
 */
using System;
using System.Collections;
using System.Linq;
using CommonFsSharp;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    internal class NonResidentContentProvider: IAttributeContentProvider
    {
        private readonly ArrayList m_nodes;
        private readonly uint m_clusterSizeBytes;

        public NonResidentContentProvider(PartialArray data, uint clusterSizeBytes)
        {
            m_clusterSizeBytes = clusterSizeBytes;
            m_nodes = new ArrayList();
            Add(data);
        }

        /// <summary>
        /// Returns the byte offset of the first cluster that has disk storage. It returns 0 when
        /// there are no nodes and -1 when every node's runs are sparse.
        /// </summary>
        public long GetFirstVByte()
        {
            if (m_nodes.Count == 0)
                return 0;
            foreach (NonResidentContentProviderNode node in m_nodes)
            {
                var sVcn = node.GetFirstVCluster();
                if (sVcn != -1)
                    return sVcn * m_clusterSizeBytes;
            }
            return -1;
        }

        private void Add(PartialArray data)
        {
            var newNode = new NonResidentContentProviderNode(data);
            m_nodes.Add(newNode);
            // Sorting after each insertion keeps the order that Validate and the binary searches
            // depend on.
            m_nodes.Sort(NonResidentContentProviderNode.GetNodeComparaer());
            Validate();
        }

        /// <summary>
        /// Merges another provider's nodes. A node whose data runs equal those of one already held
        /// is skipped, so the same record is not counted twice.
        /// </summary>
        public void Add(NonResidentContentProvider other)
        {
            foreach (NonResidentContentProviderNode node in other.m_nodes)
            {
                if (m_nodes.Cast<NonResidentContentProviderNode>().Contains(node))
                    continue;
                m_nodes.Add(node);
            }
            m_nodes.Sort(NonResidentContentProviderNode.GetNodeComparaer());
            Validate();
        }

        /// <summary>
        /// Requires the sorted nodes to have disjoint ranges: each StartVcn must exceed the
        /// previous EndVcn and must not exceed its own EndVcn. The first node is exempt from its
        /// own check when its EndVcn is -1.
        /// </summary>
        private void Validate()
        {
            if (m_nodes.Count == 0)
                return;
            var node = (NonResidentContentProviderNode) m_nodes[0];
            var curVcn = node.StartVcn;
            var endVcn = node.EndVcn;
            if (curVcn > endVcn && endVcn != -1)
            {
                throw new InvalidMetadataException(string.Format("Invalid non-resident attribute: the Start VCN is greater than the End VCN. Start VCN = {0}, End VCN = {1}", curVcn, endVcn));
            }
            for (int i = 1; i < m_nodes.Count; i++)
            {
                node = (NonResidentContentProviderNode) m_nodes[i];
                if (node.StartVcn <= endVcn)
                {
                    throw new Exception(string.Format("node.StartVcn({0}) <= endVcn({1})", node.StartVcn, endVcn));
                }
                if (node.StartVcn > node.EndVcn)
                    throw new Exception(string.Format("node.StartVcn({0}) > node.EndVcn({1})", node.StartVcn,
                        node.EndVcn));
                endVcn = node.EndVcn;
            }
        }

        public ulong MapToPhysicalSegemnt(ulong virtSegment)
        {
            // The VCN is boxed as ulong and matched against each node's inclusive range; a VCN
            // outside all nodes throws.
            var i = m_nodes.BinarySearch(virtSegment, NonResidentContentProviderNode.GetOffsetComparaer());
            if (i < 0)
                throw new ArgumentOutOfRangeException();

            return ((NonResidentContentProviderNode) m_nodes[i]).MapToPhysicalSegemnt(virtSegment);
        }

        /// <summary>
        /// Sums SizeBytes over all nodes.
        /// </summary>
        public ulong GetContentLength()
        {
            ulong acc = 0;
            for (int i = 0; i < m_nodes.Count; i++)
                acc += ( (NonResidentContentProviderNode)m_nodes[i] ).GetContentLength();
            return acc;
        }

        /// <summary>
        /// validBytes starts at the full cluster size and is reduced only for the last cluster that
        /// holds valid data.
        /// </summary>
        public bool IsMappedToPhysicalSegment(long virtBlock, out ulong validBytes)
        {
            validBytes = m_clusterSizeBytes;
            var i = m_nodes.BinarySearch(virtBlock, NonResidentContentProviderNode.GetOffsetComparaer());
            if (i < 0)
            {
                return false;
            }

            var node = (NonResidentContentProviderNode)m_nodes[i];
            // Returns false for a sparse run; the node itself throws if none of its runs covers
            // the VCN.
            if (!node.IsMappedToPhysicalSegment((ulong)virtBlock))
                return false;

            var firstNode = (NonResidentContentProviderNode)m_nodes[0];
            // The valid data length is taken only from a first node that starts at VCN 0;
            // otherwise the cluster is reported as fully valid.
            if (firstNode.StartVcn != 0)
            {
                return true;
            }

            var valid = firstNode.ValidDataLength;
            if (valid == 0)
            {
                return false;
            }

            // Rounds the valid length up to whole clusters. Example: 4096-byte clusters and 10000
            // valid bytes give 2 full clusters and a 1808-byte remainder, so 3 clusters and
            // lastBlock 2. VCN 2 then reports 1808 valid bytes, and VCN 3 returns false.
            var val1 = valid / m_clusterSizeBytes;
            var val2 = valid % m_clusterSizeBytes;
            if (val2 != 0)
            {
                val1++;
            }

            var lastBlock = (long)val1 - 1;
            if ((val2 > 0) && (virtBlock == lastBlock))
            {
                validBytes = val2;
            }

            return virtBlock <= lastBlock;
        }
    }
}
