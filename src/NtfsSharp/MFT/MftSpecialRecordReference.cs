/*
 * Fixed MFT record numbers; being const, their values are copied into each caller at compile time.
 */
namespace NtfsSharp.MFT
{
    internal static class MftSpecialRecordReference
    {
        public const int IndexRootRef = 5;
        public const int RegularEntriesRef = 27;
        public const int MinRegularEntriesRef = 24;
        public const int MinPostMetadataEntriesRef = 33;
        public const int MinPostRecoveryEntriesRef = 35;
    }
}
