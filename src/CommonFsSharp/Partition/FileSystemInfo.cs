/*
 * An immutable record of a file system's name, type, version and size, all set once by the
 * constructor.
 */
using Ixdavan.Infra.DataStructures;

namespace CommonFsSharp.Partition
{
    /// <summary>
    /// What a file system tells about itself.
    /// </summary>
    public class FileSystemInfo
    {
        /// <summary>
        /// Size and the file-record count may be null. When they are not passed, isBrowsable is
        /// false and numberOfFileRecords is null.
        /// </summary>
        public FileSystemInfo(string name, FsType type, string version, Size? size, bool isBrowsable = false, ulong? numberOfFileRecords = null)
        {
            Name = name;
            Type = type;
            Version = version;
            Size = size;
            IsBrowsable = isBrowsable;
            NumberOfFileRecords = numberOfFileRecords;
        }

        public string Name { get; }

        public FsType Type { get; }

        public string Version { get; }

        public Size? Size { get; }

        public bool IsBrowsable { get; }

        public ulong? NumberOfFileRecords { get; }
    }
}
