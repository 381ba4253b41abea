/*
 * Shared enums for this library: file system and partition type hints, entry kinds, reasons a file
 * system is judged corrupt, when content is recorded, and combinable file attribute flags. The
 * partition classes map raw MBR type bytes and GPT type GUIDs onto FsType, using WindowsAny and
 * LinuxNativeAny when a partition type names only a platform.
 */
using System;

namespace CommonFsSharp
{
    public enum FsType
    {
        WindowsAny,
        LinuxNativeAny,
        Ntfs,
        ReFS,
        FAT32,
        Ext,
        Ext2,
        Ext3,
        Ext4,
        JFS,
        XFS,
        ReiserFs,
        LinuxSwap,
        LinuxLVM,
        WindowsDynamicDisk,
        MicrosoftReservedPartition,
        WindowsRecoveryEnvironment,
        EFI,
        LVMUnknown,
        Unknown
    }

    public enum EntryType
    {
        Directory,
        File
    }

    public enum FileSystemCorruptionReason
    {
        Unspecified,
        SignatureMismatch,
        ChecksumMismatch,
        UnexpectedValue,
        MismatchedValues,
        InvalidFormat,
        MetaUuidMismatch,
    }

    public enum FsSharpRecordContentEnum
    {
        Disable,
        OnError,
        Always,
    }

    /// <summary>
    /// Values are single bits, so they can be combined; for example, Compressed | Sparse is 3.
    /// </summary>
    [Flags]
    public enum FileFlags
    {
        None = 0,
        // Follow the heuristic that are followed in https://docs.microsoft.com/en-us/windows/desktop/AddProp/file-meta-data
        // Do not add new flags without strong reason
        Compressed = 1<<0,
        Sparse = 1<<1,
        Deduplicated = 1<<2,
        Encrypted = 1<<3,
        ReparsePoint = 1<<4,
        IsPlaceHolder = 1<<5
    }
}
