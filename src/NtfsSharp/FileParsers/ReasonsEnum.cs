using System;

namespace NtfsSharp.FileParsers
{
    /// <summary>
    /// Change-journal reason bits. A single record may combine several of them.
    /// </summary>
    [Flags]
    public enum ReasonsEnum : uint
    {
        /// <summary>
        /// The data in a file or directory has been changed.
        /// </summary>
        DataOverwrite = 0X00000001U,
        /// <summary>
        /// Data in an unnamed data stream has been added.
        /// </summary>
        DataExtend = 0X00000002U,
        /// <summary>
        /// The data in a file or directory has been truncated
        /// </summary>
        DataTruncation = 0X00000004U,
        /// <summary>
        ///  The data in a named data stream has been changed.
        /// </summary>
        NamedDataOverwrite = 0X00000010U,        
        /// <summary>
        /// Data in a named data stream has been added.
        /// </summary>
        NamedDataExtend = 0X00000020U,
        /// <summary>
        /// The data in a named data stream has been truncated.
        /// </summary>
        NamedDataTruncation = 0X00000040U,
        /// <summary>
        /// A file or directory has been created.
        /// </summary>
        FileCreate = 0X00000100U,
        /// <summary>
        /// A file or directory has been deleted.
        /// </summary>
        FileDelete = 0X00000200U,
        /// <summary>
        /// The extended attributes (EA) for a file or directory have been changed.
        /// </summary>
        EaChange = 0X00000400U,
        /// <summary>
        /// A change has been made in either the permissions or access rules on a file or directory.
        /// </summary>
        SecurityChange = 0X00000800U,
        /// <summary>
        /// A file or directory has been renamed.
        /// </summary>
        RenameOldName = 0X00001000U,
        /// <summary>
        ///  A file or directory has been renamed.
        /// </summary>
        RenameNewName = 0X00002000U,
        /// <summary>
        /// The content indexing state of a file or directory has been changed.
        /// </summary>
        IndexableChange = 0X00004000U,
        /// <summary>
        /// A change has been made in the attributes of a file or directory.
        /// </summary>
        BasicInfoChange = 0X00008000U,
        /// <summary>
        /// An NTFS hard link has been created or removed.
        /// </summary>
        HardLinkChange = 0X00010000U,
        /// <summary>
        /// The compression state of a file or directory has been changed.
        /// </summary>
        CompressionChange = 0X00020000U,
        /// <summary>
        /// The encryption state of a file or directory has been changed.
        /// </summary>
        EncryptionChange = 0X00040000U,
        /// <summary>
        /// The object ID of a file or directory has been changed.
        /// </summary>
        ObjectIdChange = 0X00080000U,
        /// <summary>
        /// The reparse point of a file or directory has been changed.
        /// </summary>
        ReparsePointChange = 0X00100000U,
        /// <summary>
        /// A named data stream has been created, removed, or renamed.
        /// </summary>
        StreamChange = 0X00200000U,
        /// <summary>
        /// The file or directory is transacted.
        /// </summary>
        TransactedChange = 0X00400000U,
        /// <summary>
        /// The handle that is associated with the file or directory is being closed.
        /// </summary>
        Close = 0X80000000U
    }
}
