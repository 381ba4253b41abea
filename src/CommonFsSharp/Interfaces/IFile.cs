using CommonFsSharp.Streams;

namespace CommonFsSharp.Interfaces
{
        /// <summary>
    /// This is a tentative file for already constructed classes, that simulates other file systems
    /// Not sure this is required
    /// </summary>
    public interface IFile
    {
        /// <summary>
        /// The Size of the file
        /// </summary>
        ulong? SizeInBytes { get; }

        string Name { get; }
        /// <summary>
        /// FsStream's own Write, Flush and SetLength throw NotSupportedException.
        /// </summary>
        FsStream GetDataStream();

        bool IsContentAvailable { get; }

        FileFlags Flags { get; }
    }
}
