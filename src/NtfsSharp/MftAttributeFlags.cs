/*
 * CompressionMask covers the whole low byte, 0x00 to 0xFF, kept apart from Encrypted (0x4000) and
 * Sparse (0x8000).
 */
using System;

namespace NtfsSharp
{
    [Flags]
    internal enum MftAttributeFlags
    {
        None = 0,

        CompressionMask = 0xFF,

        Sparse = 1 << 15,

        Encrypted = 1 << 14
    }
}
