using System;

namespace NtfsSharp.FileParsers
{
    /// <summary>
    /// File attribute bits. Values 0x8 and values above 0x4000 are not defined here.
    /// </summary>
    [Flags]
    public enum FileAttributeFlags : uint
    {
        None = 0U,
        /// <summary>
        /// Attribute ReadOnly
        /// </summary>
        ReadOnly = 0X00000001U,
        /// <summary>
        /// Attribute Hidden
        /// </summary>
        Hidden = 0X00000002U,
        /// <summary>
        /// Attribute System
        /// </summary>
        System = 0X00000004U,
        /// <summary>
        /// Attribute Directory
        /// </summary>
        Directory = 0X00000010U,
        /// <summary>
        /// Attribute Archive
        /// </summary>
        Archive = 0X00000020U,
        /// <summary>
        /// Attribute Device
        /// </summary>
        Device = 0X00000040U,
        /// <summary>
        /// Attribute Normal
        /// </summary>
        Normal = 0X00000080U,
        /// <summary>
        /// Attribute Temporary
        /// </summary>
        Temporary = 0X00000100U,
        /// <summary>
        /// Attribute Sparse
        /// </summary>
        Sparse = 0X00000200U,
        /// <summary>
        /// Attribute ReparsePoint
        /// </summary>
        ReparsePoint = 0X00000400U,
        /// <summary>
        /// Attribute Compressed
        /// </summary>
        Compressed = 0X00000800U,
        /// <summary>
        /// Attribute Offline
        /// </summary>
        Offline = 0X00001000U,
        /// <summary>
        /// Attribute NotIndexed
        /// </summary>
        NotIndexed = 0X00002000U,
        /// <summary>
        /// Attribute Encrypted
        /// </summary>
        Encrypted = 0X00004000U,
    }
}
