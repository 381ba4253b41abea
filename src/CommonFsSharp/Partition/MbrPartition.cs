/*
 * Parses one 16-byte MBR partition table entry: the type byte at 0x04, the start LBA at 0x08 and
 * the sector count at 0x0C, with 512-byte sectors assumed. The volume identifier comes from the
 * disk signature and the start byte offset. A second constructor copies an entry and shifts its
 * start, for logical partitions whose entries are stored relative to an extended boot record. The
 * type byte then drives the empty, extended and protective-GPT checks and the preliminary FsType.
 */
using CommonFsSharp.Interfaces;
using CommonFsSharp.Volume;
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.Partition
{
    internal class MbrPartition : DiskPartition
    {
        public override VolumeId VolumeIdentifier => m_volumeIdentifier;

        public MbrPartition(IDiskContentProvider partitionContentProvider, uint diskSignature, PartialArray pa)
            : base(partitionContentProvider, partitionContentProvider)
        {
            m_partitionId = pa.ToByte(0x04);
            // The 32-bit values are widened to ulong before multiplying, so they cannot overflow.
            // For example, LBA 2048 with 1024 sectors gives StartBytes 1048576 and SizeInBytes
            // 524288.
            StartBytes = pa.ToUInt32(0x08) * 512UL;
            SizeInBytes = pa.ToUInt32(0x0C) * 512UL;
            m_volumeIdentifier = VolumeId.ForMbr(diskSignature, StartBytes);
        }

        /// <summary>
        /// The identifier is rebuilt from the shifted start, so logical partitions get identifiers
        /// based on their absolute position on the disk.
        /// </summary>
        public MbrPartition(MbrPartition other, ulong additionToOffset)
            : base(other.PartitionContentProvider, other.ParentDisk)
        {
            m_partitionId = other.m_partitionId;

            // link is relative, need to adjust accordingly
            StartBytes = other.StartBytes + additionToOffset;
            SizeInBytes = other.SizeInBytes;
            m_volumeIdentifier = VolumeId.ForMbr(other.m_volumeIdentifier.DiskSignature, StartBytes);
        }

        public bool IsEmpty()
        {
            return m_partitionId == 0;
        }

        public bool IsExtended()
        {
            // Only the type bytes 0x05 and 0x0F count as extended containers that the provider
            // walks for logical partitions.
            return m_partitionId == 0x05 ||
                    m_partitionId == 0x0F;
        }

        public override FsType GetPreliminaryType()
        {
            switch (m_partitionId)
            {
                case 0x35:
                    return FsType.JFS;

                case 0x07:
                    return FsType.WindowsAny; // convention with CommonFile, can be either NTFS/ReFS/exFAT

                case 0x83:
                    return FsType.LinuxNativeAny;

                case 0x82:
                    return FsType.LinuxSwap;

                // 0xEE appears both here, as EFI, and in IsGpt, where it marks a disk that must be
                // parsed as GPT instead.
                case 0xEF:
                case 0xEE:
                    return FsType.EFI;

                case 0x0C:
                    return FsType.FAT32;

                case 0x8E:
                    return FsType.LinuxLVM;
            }

            return FsType.Unknown;
        }

        /// <summary>
        /// The provider uses this to reject a protective MBR, so that the factory falls back to the
        /// GPT parser.
        /// </summary>
        public bool IsGpt()
        {
            return m_partitionId == 0xEE;
        }
        public override string ToString()
        {
            return $"MBR type=0x{m_partitionId:x} " + base.ToString();
        }

        private readonly byte m_partitionId;
        private readonly VolumeId m_volumeIdentifier;
    }
}
