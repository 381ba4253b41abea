/*
 * Parses a GUID Partition Table from a disk. TryParse wraps Init and turns any exception, whether
 * a bad signature, too small an entry size, checked-arithmetic overflow or a read past the end of
 * the disk, into a false result. Init reads the header at byte 512 (LBA 1), takes the disk GUID,
 * the entry array start LBA, the entry count and the entry size, then reads the first 128 bytes of
 * each entry. It keeps only entries whose type GUID is not empty.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using Ixdavan.Infra;

namespace CommonFsSharp.Partition
{
    internal class GptPartitionsProvider : IPartitionsProvider
    {
        /// <summary>
        /// See https://en.wikipedia.org/wiki/GUID_Partition_Table
        /// </summary>
        public static bool TryParse(IDiskContentProvider disk, out GptPartitionsProvider result)
        {
            // The provider is assigned before Init runs, but on failure it is reset to null, so
            // callers get either a fully parsed provider or null.
            try
            {
                result = new GptPartitionsProvider();
                result.Init(disk);
                return true;
            }
            catch (Exception)
            {
                result = null;
            }

            return false;
        }

        private void Init(IDiskContentProvider disk)
        {
            VerifyGpt(disk);

            // the GPT header resides at LBA 1
            byte[] gptHeader = disk.ReadFully(512UL, 512u);
            
            Guid diskGuid = ReadDiskGuid(gptHeader);
            var partitionEntriesStartLBA = BitConverter.ToUInt64(gptHeader, 0x48);
            var numOfPartitions = BitConverter.ToUInt32(gptHeader, 0x50);
            var partitionEntrySize = BitConverter.ToUInt32(gptHeader, 0x54);

            // every partition entry holds at least the fields defined by the specification
            if (partitionEntrySize < DefinedPartitionEntrySize)
            {
                throw new Exception("partition entry size is too small");
            }

            // checked makes a huge LBA or entry offset throw OverflowException, which TryParse
            // turns into false, instead of wrapping to a wrong offset.
            ulong partitionEntriesStart = checked(partitionEntriesStartLBA * 512UL);

            for (uint i = 0; i < numOfPartitions; i++)
            {
                // Entries are spaced by the size stated in the header. For example, with entries
                // at LBA 2 and a size of 128, entry 3 starts at 1024 + 384 = 1408.
                ulong entryOffset = checked(partitionEntriesStart + (ulong)i * partitionEntrySize);
                // Only the fixed 128-byte part of each entry is read, even when the stated entry
                // size is larger. If any entry lies past the end of the disk, ReadFully throws and
                // the whole parse fails.
                var entry = disk.ReadFully(entryOffset, DefinedPartitionEntrySize);
                var pArray = new PartialArray(entry, 0, entry.Length);
                var part = new GptPartition(disk, diskGuid, pArray);
                // Unused slots can appear anywhere in the array, so the loop skips them and
                // continues rather than stopping.
                if (part.IsEmpty())
                {
                    continue;
                }

                m_partitions.Add(part);
            }
        }

        private void VerifyGpt(IDiskContentProvider disk)
        {
            // The header is read here separately from the read in Init; the signature occupies its
            // first 8 bytes.
            byte[] gptHeader = disk.ReadFully(512UL, 512u);

            ulong sig = BitConverter.ToUInt64(gptHeader, 0x0);
            // "EFI PART"
            if (sig != 0x5452415020494645UL)
            {
                throw new Exception("signature does not match");
            }
        }

        private Guid ReadDiskGuid(byte[] gptHeader)
        {
            var pa = new PartialArray(gptHeader, 0);
            return pa.ToGuid(0x38);
        }

        public List<DiskPartition> GetPartitions()
        {
            return m_partitions;
        }

        private const uint DefinedPartitionEntrySize = 128u;

        private readonly List<DiskPartition> m_partitions = new List<DiskPartition>();
    }
}
