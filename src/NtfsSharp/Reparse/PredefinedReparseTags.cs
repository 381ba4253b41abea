using System;

namespace NtfsSharp.Reparse
{
    /// <summary>
    /// Top bits 0x80000000, 0x40000000 and 0x20000000 are property bits. The rest are whole tags,
    /// so they are compared for equality rather than tested as single bits.
    /// </summary>
    [Flags]
    internal enum PredefinedReparseTags : uint
    {
        IO_REPARSE_TAG_IS_ALIAS = ((UInt32)0x20000000L),      // is alias

        IO_REPARSE_TAG_IS_HIGH_LATENCY = ((UInt32)0x40000000L), // Used for 'openned on demand' files
    
        IO_REPARSE_TAG_IS_MICROSOFT = ((UInt32)0x80000000L),  // Microsoft owned

        IO_REPARSE_TAG_RESERVED_ZERO = (0),                   // Used by Microsoft DFS implementation with
                                                                // STATUS_REPARSE_POINT_NOT_RESOLVED error code

        IO_REPARSE_TAG_RESERVED_ONE  = (1),                   // Used by Microsoft DFSR implementation with
                                                                // STATUS_REPARSE_POINT_NOT_RESOLVED error code

        IO_REPARSE_TAG_RESERVED_RANGE = IO_REPARSE_TAG_RESERVED_ONE, // The upper and lower bounds of the range reserved for Microsoft.

        IO_REPARSE_TAG_CSV = ((UInt32)0x80000009L),           // Used by Microsoft Failover Cluster (FoC)

        IO_REPARSE_TAG_DEDUP = ((UInt32)0x80000013L),         // Used by Data Deduplication driver

        IO_REPARSE_TAG_DFS = ((UInt32)0x8000000AL),           // Used by Microsoft DFS implementation with
                                                                // STATUS_REPARSE_FILE_NOT_AVAILABLE error code

        IO_REPARSE_TAG_DFSR = ((UInt32)0x80000012L),          // Used by Microsoft DFSR implementation with
                                                                // STATUS_REPARSE_POINT_NOT_RESOLVED error code

        IO_REPARSE_TAG_HSM = ((UInt32)0xC0000004L),           // Also has 0x80000004

        IO_REPARSE_TAG_HSM2 = ((UInt32)0x80000006L),          // Used by Windows Server 2003

        IO_REPARSE_TAG_MOUNT_POINT = ((UInt32)0xA0000003L),   // Volume mount point and Junction points

        IO_REPARSE_TAG_NFS = ((UInt32)0x80000014L),           // Substitute for NFS symlinks.

        IO_REPARSE_TAG_SIS = ((UInt32)0x80000007L),           // Used by Single-Instance-Store

        IO_REPARSE_TAG_SYMLINK = ((UInt32)0xA000000CL),       // Symbolic link

        IO_REPARSE_TAG_WIM = ((UInt32)0x80000008L),

        IO_REPARSE_TAG_DFM = ((UInt32)0x80000016L),

        IO_REPARSE_TAG_WOF = ((UInt32)0x80000017L),           // Windows Overlay Filter

        IO_REPARSE_TAG_WCI = ((UInt32)0x80000018L),           // Windows Container Isolation

        IO_REPARSE_TAG_GVFS = ((UInt32)0x9000001CL),

        IO_REPARSE_TAG_FILTER_MANAGER = ((UInt32)0x8000000BL),

        IO_REPARSE_TAG_IIS_CACHE = ((UInt32)0xA0000010L),

        IO_REPARSE_TAG_DRIVE_EXTENDER = ((UInt32)0x80000005L),

        IO_REPARSE_TAG_LX_SYMLINK = ((UInt32)0xA000001DL),     // For the new linux subsystem in Win10 and above

        IO_REPARSE_TAG_APPXSTREAM = ((UInt32)0xC0000014L),

        /// <summary>
        /// Mask of the bits a valid tag may use: the top four bits and the low 16.
        /// </summary>
        IO_REPARSE_TAG_VALID_VALUES = ((UInt32)0xF000FFFFL),

        IO_REPARSE_TAG_GLOBAL_REPARSE = ((UInt32)0x80000019L),

        IO_REPARSE_TAG_CLOUD = ((UInt32)0x9000001AL),

        IO_REPARSE_TAG_APPEXECLINK = ((UInt32)0x8000001BL),

        IO_REPARSE_TAG_FILE_PLACEHOLDER = ((UInt32)0x80000015L),
    }
}
