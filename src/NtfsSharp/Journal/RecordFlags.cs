/*
 * Three combinable 16-bit flags in the low bits 0x1, 0x2 and 0x4; no member names zero.
 */
using System;

namespace NtfsSharp.Journal
{
    [Flags]
    public enum RecordFlags : ushort
    {
        ContOnNextPage  = 0x0001,
        RecordDelete    = 0x0002,
        RecordAdd       = 0x0004

    }
}
