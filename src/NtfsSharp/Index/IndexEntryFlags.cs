/*
 * Two combinable bits for an index entry: 1 for PointsToSubNode, 2 for LastInNode, and 0 when
 * neither is set.
 */
using System;

namespace NtfsSharp.Index
{
    [Flags]
    internal enum IndexEntryFlags : byte
    {
        None = 0,
        PointsToSubNode = 1 << 0,
        LastInNode = 1 << 1
    }
}
