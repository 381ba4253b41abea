/*
 * Parses one non-resident attribute record: it reads the VCN range and sizes from fixed header
 * offsets, then decodes the mapping pairs into DataRunEntry objects in VCN order. Each entry's
 * disk offset is relative to the last non-sparse run, so the list must be decoded front to back in
 * one pass. The constructor checks that the decoded runs cover exactly StartVcn..EndVcn, or adopts
 * the decoded end when asked to. NonResidentContentProvider sorts and searches these nodes with
 * NodeComparer and OffsetComparer, and uses Equals to drop duplicates.
 */
using System;
using System.Collections;
using CommonFsSharp;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    internal class NonResidentContentProviderNode: IEquatable<NonResidentContentProviderNode>
    {
        private readonly ArrayList m_dataRun;
        private readonly ulong m_sizeBytes;
        private readonly ulong m_validDataLength;

        public long StartVcn;
        public long EndVcn;

        public NonResidentContentProviderNode(PartialArray dataParameter, bool updateEndVcnInsteadOfValidation = false)
        {
            // Offset is advanced on this local instance below, leaving dataParameter's Offset as
            // it was.
            var data = new PartialArray(dataParameter);
            m_dataRun = new ArrayList();
            var tmpMappingPairsOffset = data.ToUInt16(MAPPING_PAIRS_OFFSET);

            StartVcn = data.ToInt64(START_VCN_OFFSET);
            EndVcn = data.ToInt64(END_VCN_OFFSET);
            m_sizeBytes = data.ToUInt64(DATA_SIZE_OFFSET);
            m_validDataLength = data.ToUInt64(VALID_DATA_LENGTH_OFFSET);

            // The mapping pairs offset is relative to the attribute start, so it is added to the
            // current Offset.
            data.Offset += tmpMappingPairsOffset; // set the offset to the data run location 

            // The decoded runs must end one past EndVcn. Example: StartVcn 0 with runs of 8 and 4
            // clusters yields 12, so EndVcn must be 11. With updateEndVcnInsteadOfValidation,
            // EndVcn is set to 11 instead.
            var curVcn = GetRunLists(data, StartVcn);
            if (updateEndVcnInsteadOfValidation)
            {
                EndVcn = curVcn - 1;
            }
            else
            {
                if (curVcn != EndVcn + 1)
                    throw new Exception(
                        string.Format("data run not complete. curVcn={0} EndVcn={1}", curVcn, EndVcn));
            }
            m_dataRun.TrimToSize();
        }

        public ulong SizeBytes
        {
            get { return m_sizeBytes; }
        }

        public ulong ValidDataLength
        {
            get { return m_validDataLength; }
        }

        /// <summary>
        /// Byte offsets of header fields, relative to the start of the attribute record passed to
        /// the constructor.
        /// </summary>
        public const int START_VCN_OFFSET = 0x10;
        public const int END_VCN_OFFSET = 0x18;
        public const int MAPPING_PAIRS_OFFSET = 0x20;
        public const int COMPRESSION_UNIT_OFFSET = 0x22;
        public const int ALLOCATED_SIZE_OFFSET = 0x28;
        public const int DATA_SIZE_OFFSET = 0x30;
        public const int VALID_DATA_LENGTH_OFFSET = 0x38;
        public const int TOTAL_ALLOCATED_OFFSET = 0x40;


        /// <summary>
        /// XORs the entry hashes. These depend on the same runs that Equals compares, so equal
        /// nodes hash alike; the order of entries does not change the hash.
        /// </summary>
        public override int GetHashCode()
        {
            var acc = 0;
            foreach (var entry in m_dataRun)
            {
                acc ^= entry.GetHashCode();
            }
            return acc;
        }

        public override bool Equals(object obj)
        {
            return Equals((NonResidentContentProviderNode) obj);
        }
    
        /// <summary>
        /// Two nodes are equal when they hold the same runs in the same order; StartVcn, EndVcn and
        /// the sizes are not compared directly.
        /// </summary>
        public bool Equals(NonResidentContentProviderNode other)
        {
            if ( m_dataRun.Count != other.m_dataRun.Count )
                return false;

            for (int i = 0; i < m_dataRun.Count; i++)
            {
                var entry = (DataRunEntry) m_dataRun[i];
                if (!entry.Equals((DataRunEntry)other.m_dataRun[i]))
                    return false;
            }
            return true;
        }

        // returns the VCN of the next data run
        private long GetRunLists(PartialArray data, long curVcn)
        {
            // The first run's offset is relative to LCN 0, so it is effectively absolute.
            long prevLcn = 0;
            while (true)
            {
                var newEntry = new DataRunEntry();
                var read = newEntry.Init(data, prevLcn, curVcn );
                // Init returns 1 only when both field widths are 0, that is, for a zero header
                // byte.
                if (read == 1) // 1 is an  termiinating value (end of the data run)
                {
                    break;
                }
                data.Offset += read;

                curVcn += newEntry.LengthClusters;
                // Sparse runs have no LCN, so the next run's relative offset is taken from the
                // last run that had one.
                if (newEntry.OffsetInDiskClusters > 0) // 0 is a sparse entry
                {
                    prevLcn = newEntry.OffsetInDiskClusters;
                }
                m_dataRun.Add(newEntry);
            }
            return curVcn;
        }

        /// <summary>
        /// Binary-searches the runs, which decoding already left in VCN order, and throws if no run
        /// covers the VCN.
        /// </summary>
        public ulong MapToPhysicalSegemnt(ulong virtSegment)
        {
            var i = m_dataRun.BinarySearch(virtSegment, DataRunEntry.GetComparaer());
            if (i < 0)
                throw new Exception(string.Format("virtSegment {0} not found. StartVcn={1} EndVcn={2}", virtSegment,
                    StartVcn, EndVcn));

            var node = (DataRunEntry) m_dataRun[i];
            return node.MapToPhysicalSegemnt(virtSegment);
        }

        public bool IsMappedToPhysicalSegment(ulong virtSegment)
        {
            var i = m_dataRun.BinarySearch(virtSegment, DataRunEntry.GetComparaer());
            if (i < 0)
                throw new Exception(string.Format("virtSegment {0} not found. StartVcn={1} EndVcn={2}", virtSegment,
                    StartVcn, EndVcn));

            var node = (DataRunEntry)m_dataRun[i];
            return !node.IsSparse;
        }

        public static IComparer GetNodeComparaer()
        {
            return new NodeComparer();
        }

        /// <summary>
        /// Orders nodes by StartVcn for ArrayList.Sort.
        /// </summary>
        class NodeComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                var node0 = (NonResidentContentProviderNode) x;
                var node1 = (NonResidentContentProviderNode) y;
                return node0.StartVcn.CompareTo(node1.StartVcn);
            }
        }

        public static IComparer GetOffsetComparaer()
        {
            return new OffsetComparer();
        }

        class OffsetComparer : IComparer
        {
            /// <summary>
            /// Matches a VCN, boxed as ulong or long, against the node's inclusive StartVcn..EndVcn
            /// range. It returns 1 when the VCN is before the node, -1 when after and 0 inside.
            /// </summary>
            public int Compare(object x, object y)
            {
                var node = (NonResidentContentProviderNode)x;
                long val;
                if (y is ulong)
                    val = (long)((ulong)y);
                else
                    val = ((long)y);

                if (val < node.StartVcn)
                    return 1;
                if (val > node.EndVcn)
                    return -1;
                return 0;
            }
        }

        public ulong GetContentLength()
        {
            return m_sizeBytes;
        }

        /// <summary>
        /// Returns the VCN of the first non-sparse run, 0 when there are no runs, and -1 when all
        /// runs are sparse.
        /// </summary>
        public long GetFirstVCluster()
        {
            if (m_dataRun.Count == 0)
                return 0;
            foreach (DataRunEntry entry in m_dataRun)
            {
                if (!entry.IsSparse)
                    return entry.OffsetInFileClusters;
            }
            return -1;
        }
    }
}
