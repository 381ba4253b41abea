/*
 * Two independent 16-bit flags, 0x0002 and 0x0008; the bits 0x0001 and 0x0004 have no name.
 */
using System;

namespace NtfsSharp.Journal
{
    [Flags]
    public enum RecordAttributeFlags : ushort
    {
        ActsOnMft = 0x0002,
        ActsOnIndex = 0x0008
    }
}
