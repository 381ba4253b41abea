using System;

namespace CommonFsSharp.Unix
{
    /// <summary>
    /// The types share bits, since S_IFBLK contains both S_IFDIR and S_IFCHR, so compare with
    /// equality rather than HasFlag.
    /// </summary>
    [Flags]
    public enum UnixFileType : ushort
    {
        S_IFIFO = 4096, // FIFO type file.
        S_IFCHR = 8192, // Character special file.
        S_IFDIR = 16384, // Directory file.
        S_IFBLK = 24576, // Block special file.
        S_IFREG = 32768, // Regular file.
        S_IFLNK = 40960, // Symbolic link.
        S_IFSOCK = 49152, // Socket.
    }
}
