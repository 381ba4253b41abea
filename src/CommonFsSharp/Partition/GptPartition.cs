/*
 * Parses one 128-byte GPT partition entry into a partition on the disk. The type GUID is at offset
 * 0 and the partition GUID at 0x10. The first and last LBAs, at 0x20 and 0x28, are turned into a
 * byte range assuming 512-byte sectors. The type GUID is also looked up in a static table to get a
 * preliminary FsType, and the disk and partition GUIDs together form the volume identifier.
 */
using System;
using System.Collections.Generic;
using CommonFsSharp.Interfaces;
using CommonFsSharp.Volume;

namespace CommonFsSharp.Partition
{
    /// <summary>
    /// GUID from https://msdn.microsoft.com/en-us/library/windows/desktop/dd323439(v=vs.85).aspx
    /// </summary>
    internal class GptPartition : DiskPartition 
    {
        /// <summary>
        /// An all-zero type GUID marks an unused entry; IsEmpty tests for it, and the provider
        /// skips such entries.
        /// </summary>
        private readonly Guid m_type;
        private readonly VolumeId m_volumeIdentifier;

        // http://developer.download.nvidia.com/development-tools/tools-installers/render_partition_ids_rev2.7z
        private static readonly Dictionary<Guid, FsType> s_guidToFsType =
            new Dictionary<Guid, FsType>
            {
                { (new Guid("EBD0A0A2-B9E5-4433-87C0-68B6B72699C7")), FsType.WindowsAny},
                { (new Guid("0FC63DAF-8483-4772-8E79-3D69D8477DE4")), FsType.LinuxNativeAny},
                { (new Guid("0657FD6D-A4AB-43C4-84E5-0933C84B4F4F")), FsType.LinuxSwap},
                { (new Guid("E6D6D379-F507-44C2-A23C-238F2A3DF928")), FsType.LinuxLVM},
                { (new Guid("c12a7328-f81f-11d2-ba4b-00a0c93ec93b")), FsType.EFI},
                { (new Guid("E3C9E316-0B5C-4DB8-817D-F92DF00215AE")), FsType.MicrosoftReservedPartition},
                { (new Guid("DE94BBA4-06D1-4D40-A16A-BFD50179D6AC")), FsType.WindowsRecoveryEnvironment},
            };

        public override VolumeId VolumeIdentifier => m_volumeIdentifier;

        public GptPartition(IDiskContentProvider partitionContentProvider, Guid diskGuid, PartialArray pa)
            : base(partitionContentProvider, partitionContentProvider)
        {
            // https://en.wikipedia.org/wiki/GUID_Partition_Table#Partition_entries
            m_type = pa.ToGuid(0x00);

            // For unused entries the start and size are not set, since the provider discards them.
            if (m_type != Guid.Empty)
            {
                StartBytes = pa.ToUInt64(0x20) * 512UL;
                var endingLBA = pa.ToUInt64(40);
                // The ending LBA is inclusive, hence the +1. For example, LBAs 2048 to 4095 give
                // StartBytes 1048576 and SizeInBytes 1048576.
                var endBytes = (endingLBA + 1) * 512UL;
                SizeInBytes = endBytes - StartBytes;
            }

            Guid partitionGuid = pa.ToGuid(0x10);

            m_volumeIdentifier = VolumeId.ForGpt(diskGuid, partitionGuid); // no partition name in this case
        }

        public bool IsEmpty()
        {
            return m_type.Equals(Guid.Empty);
        }

        /// <summary>
        /// Any type GUID not in the table, including the empty GUID, gives Unknown.
        /// </summary>
        public override FsType GetPreliminaryType()
        {
            if (s_guidToFsType.ContainsKey(m_type))
            {
                return s_guidToFsType[m_type];
            }

            return FsType.Unknown;
        }

        public override string ToString()
        {
            return $"GPT type={m_type} " + base.ToString();
        }
    }
}
