/*
 * Parses an MBR partition table, including logical partitions in extended partitions. Init checks
 * the 0xAA55 signature at byte 510, reads the disk signature at 440 and the four primary entries
 * at 446, and keeps primaries as they are. It replaces each extended entry with the chain of
 * logical partitions found by following extended boot records. TryParse returns false if any step
 * throws, and also if any resulting partition has type 0xEE, so a GPT disk's protective MBR is not
 * treated as a real MBR.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra;

namespace CommonFsSharp.Partition
{
    internal class MbrPartitionsProvider : IPartitionsProvider
    {
        public static bool TryParse(IDiskContentProvider disk, out MbrPartitionsProvider result)
        {
            result = null;
            try
            {
                var mbrParser = new MbrPartitionsProvider();
                mbrParser.Init(disk);
                // A protective 0xEE entry means the disk is GPT, so this parser declines and
                // leaves the disk to the GPT parser.
                if (!mbrParser.HasGptPartition())
                {
                    result = mbrParser;
                    return true;
                }
            }
            catch (Exception)
            {
                result = null;
            }

            return false;
        }

        private void Init(IDiskContentProvider disk)
        {
            VerifyMbr(disk);
            uint diskSignature = ReadMbrDiskSignature(disk);

            List<MbrPartition> mbrPartitions = ReadPartitions(disk, diskSignature);
            foreach (var p in mbrPartitions)
            {
                // The extended container itself is not added; only the logical partitions found
                // inside it are.
                if (p.IsExtended())
                    m_partitions.AddRange(GetExtendedPartitions(p, disk));
                else
                    m_partitions.Add(p);
            }
        }

        private void VerifyMbr(IDiskContentProvider disk, ulong startOffsetBytes = 0)
        {
            int sizeOfMbr = 512;
            byte[] mbrSector = disk.ReadFully(startOffsetBytes, (uint)sizeOfMbr);
            
            // The two bytes at 510 and 511 are the boot signature, which directly follows the
            // partition table.
            ushort sig = BitConverter.ToUInt16(mbrSector, 510);

            if (sig != 0xAA55)
            {
                throw new BootRecordParseException("MBR sig mismatch");
            }
        }

        internal static uint ReadMbrDiskSignature(IDiskContentProvider disk, ulong startOffsetBytes = 0)
        {
            var startDiskSignature = 440;

            var sizeOfMbr = 512;
            var mbrSector = disk.ReadFully(startOffsetBytes, (uint)sizeOfMbr);
          
            var pa = new PartialArray(mbrSector, 0);

            // The disk signature is stored little-endian at bytes 440 to 443 of the sector.
            var diskSig = pa.ToUInt32LittleEndian(startDiskSignature);

            return diskSig;
        }

        private bool HasGptPartition()
        {
            foreach(var p in m_partitions)
            {
                if( !(p is MbrPartition mbrPart) )
                {
                    throw new BootRecordParseException("partition not created by Mbr");
                }

                if (mbrPart.IsGpt())
                {
                    return true;
                }
            }

            return false;
        }

        private List<MbrPartition> ReadPartitions(IDiskContentProvider disk, uint diskSignature, ulong startOffsetBytes = 0)
        {
            var partitions = new List<MbrPartition>();

            var mbrStartOffset = startOffsetBytes + 0;
            byte[] mbrSector = disk.ReadFully(mbrStartOffset, 512u);

            // Four 16-byte entries start at 446 and end at 510, where the signature begins.
            var mbrStartOfPartitionTable = 446;
            int sizeOfPartRecordOld = 16;

            for (int i = 0; i < 4; i++)
            {
                var pArray = new PartialArray(mbrSector, mbrStartOfPartitionTable + (i * sizeOfPartRecordOld), sizeOfPartRecordOld);
                var part = new MbrPartition(disk, diskSignature, pArray);

                // Entries with type byte 0 are dropped, so the list holds 0 to 4 partitions in
                // table order.
                if (part.IsEmpty())
                {
                    continue;
                }

                partitions.Add(part);
            }

            return partitions;
        }

        /// <summary>
        /// Walks the chain of extended boot records. In each record, the first entry's start is
        /// relative to that record, and the second entry, which links to the next record, is
        /// relative to the start of the extended partition. For example, with the extended
        /// partition at byte 1048576 and a link entry starting 2097152 further on, the next record
        /// is read at 3145728.
        /// </summary>
        private IEnumerable<DiskPartition> GetExtendedPartitions(MbrPartition mbrPart, IDiskContentProvider disk)
        {
            ulong startOfPartition = mbrPart.StartBytes;
            var parts = new List<DiskPartition>();
            var visitedOffsets = new HashSet<ulong>();
            // A set of visited record offsets ends the walk if the links loop back on themselves,
            // so the walk always terminates.
            while (visitedOffsets.Add(startOfPartition))
            {
                var twoParts = ReadPartitions(disk, mbrPart.VolumeIdentifier.DiskSignature, startOfPartition);
                if (twoParts.Count == 0)
                {
                    break;
                }
                MbrPartition firstPart = twoParts[0];
                // The copy constructor adds the record offset to the relative start, giving an
                // absolute position on the disk.
                var dp = new MbrPartition(firstPart, startOfPartition);
                parts.Add(dp);
                // With no second non-empty entry there is no next link, so this record is the last
                // in the chain.
                if (twoParts.Count == 1) // the full range has been read
                {
                    break;
                }
                MbrPartition secondPart = twoParts[1];
                startOfPartition = mbrPart.StartBytes + secondPart.StartBytes; 
            }
            
            return parts;
        }

        public List<DiskPartition> GetPartitions()
        {
            return m_partitions;
        }

        private readonly List<DiskPartition> m_partitions = new List<DiskPartition>();
    }
}
