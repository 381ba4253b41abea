/*
 * Three distinct kinds, not flags, numbered 0 to 2, so the default zero value is Full.
 */
namespace NtfsSharp.Reparse.SymLinks
{
    internal enum SymLinkTargetKind
    {
        Full = 0,

        Absolute = 1,

        Relative = 2
    }
}
