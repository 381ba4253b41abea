/*
 * FlagsMask 0xC03F is the union of every named bit: the low six bits (0x3F) plus 0x4000 and
 * 0x8000. With no access modifier, the enum is internal.
 */
using System;

namespace NtfsSharp
{
    [Flags]
    enum NtfsVolumeFlags : ushort
    {
        None = 0,

        IsDirty = (1 << 0),

        ResizeLogFile = (1 << 1),

        UpgradeOnMount = (1 << 2),

        MountedOnNT4 = (1 << 3),

        DeleteUsnUnderway = (1 << 4),

        RepairObjectId = (1 << 5),

        ChkdskUnderway = 0x4000,

        ModifiedByChkdsk = 0x8000,

        FlagsMask = 0xC03F
    }
}
