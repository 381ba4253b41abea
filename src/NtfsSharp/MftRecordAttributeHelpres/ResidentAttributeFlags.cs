/*
 * Byte-sized flags in which only bit 1, Indexed, is named; None is zero.
 */
using System;

namespace NtfsSharp.MftRecordAttributeHelpres
{
    [Flags]
    internal enum ResidentAttributeFlags : byte
    {
        None = 0,
        Indexed = 1,
    }
}
