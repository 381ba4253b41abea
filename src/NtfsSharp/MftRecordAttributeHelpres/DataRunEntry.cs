/*
 * Decodes one entry of an NTFS data run list and maps virtual cluster numbers inside it to logical
 * clusters on disk. Init reads a header byte whose two nibbles give the byte widths of the length
 * and offset fields. The on-disk offset is signed and relative to the previous run's LCN. The
 * nested Comparer lets an ArrayList of entries, ordered by OffsetInFileClusters, be
 * binary-searched by a VCN.
 */
using System;
using System.Collections;
using CommonFsSharp;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    class DataRunEntry: IEquatable<DataRunEntry>
    {
        public long LengthClusters;
        public long OffsetInDiskClusters;
        public long OffsetInFileClusters;

        public bool IsSparse
        {
            get { return OffsetInDiskClusters == 0; }
        }

        // return value is the amount of bytes parsed from data
        public int Init(PartialArray data, long prevLcn, long prevVcn)
        {
            // The high nibble is the offset field width and the low nibble the length field width.
            // A header of 0 gives both widths 0 and a return value of 1, which callers treat as
            // the end of the list.
            var header = data.ToByte(0);
            var offsetLength = (header >> 4) & 0xf;
            var lengthLength = header & 0xf;

            LengthClusters = (long) data.To(1, lengthLength);

            var unsignedOffset = data.To(lengthLength + 1, offsetLength);
            long signedOffset;
            // The top bit of the offset field decides the sign. Example: a one-byte offset of 0xF0
            // has its top bit set, bitmask is 0x100, and the result is -(0x100 - 0xF0) = -16
            // clusters.
            if (( unsignedOffset >> (offsetLength*8 - 1) ) == 1)
            {   // negative number:
                // Create the 2's complement representation of the number
                var bitmask = 1UL << (offsetLength*8);
                signedOffset = -1*(long) (bitmask - unsignedOffset);
            }
            else
            {   // positive number
                signedOffset = (long) unsignedOffset;
            }

            if (offsetLength > 0) // offsetLength==0 means no offset, usually when a run list is spanning many MFR entries
                OffsetInDiskClusters = prevLcn + signedOffset;
            else
                OffsetInDiskClusters = 0; // 0 means the data run is a "sparse" hole 
            // prevVcn is the VCN where this run starts; the caller advances it by LengthClusters
            // after each entry.
            OffsetInFileClusters = prevVcn;

            // Counts the header byte plus both variable-width fields.
            return offsetLength + lengthLength + 1;
        }

        /// <summary>
        /// Hashes a subset of the fields that Equals compares, so equal entries always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return LengthClusters.GetHashCode() ^ OffsetInFileClusters.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals((DataRunEntry) obj);
        }

        public bool Equals(DataRunEntry other)
        {
            return
                LengthClusters == other.LengthClusters &&
                OffsetInDiskClusters == other.OffsetInDiskClusters &&
                OffsetInFileClusters == other.OffsetInFileClusters;
        }

        public static IComparer GetComparaer()
        {
            return new Comparer();
        }

        class Comparer: IComparer
        {
            /// <summary>
            /// Compares an entry against a VCN passed as a boxed ulong. It returns 0 when the VCN
            /// lies in [OffsetInFileClusters, OffsetInFileClusters + LengthClusters), 1 when the
            /// VCN is before the run and -1 when it is after. Example: a run starting at VCN 10
            /// with 5 clusters matches VCNs 10 to 14.
            /// </summary>
            public int Compare(object x, object y)
            {
                var node = (DataRunEntry) x;
                var val = (long) (ulong) y;
                if (val < node.OffsetInFileClusters)
                    return 1;
                if (val >= node.OffsetInFileClusters + node.LengthClusters)
                    return -1;
                return 0;
            }
        }

        /// <summary>
        /// Example: a run at VCN 10 stored at LCN 1000 maps VCN 12 to 1000 + (12 - 10) = 1002.
        /// </summary>
        public ulong MapToPhysicalSegemnt(ulong virtSegment)
        {
            if (OffsetInDiskClusters == 0)
                throw new IndexOutOfRangeException("Trying to access a sparse entry");
            if (virtSegment < (ulong) OffsetInFileClusters)
                throw new Exception(string.Format("segment too small. virtSegment={0} OffsetInFileClusters={1}",
                    virtSegment, OffsetInFileClusters));
            var offsetFromNodeStart = (long) virtSegment - OffsetInFileClusters;
            if (offsetFromNodeStart > LengthClusters)
                throw new Exception(
                    string.Format("segment too big. virtSegment={0} OffsetInFileClusters={1} LengthClusters={2}",
                        virtSegment, OffsetInFileClusters, LengthClusters));
            return (ulong) (OffsetInDiskClusters + offsetFromNodeStart);
        }
    }
}
