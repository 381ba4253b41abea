/*
 * Adds the entry's full path and optional size to a directory entry.
 */
namespace CommonFsSharp.Interfaces
{
    public interface IFileSystemEntry : IDirEntry
    {
        FullPath FullPath { get; }
        ulong? SizeBytes { get; }
    }
}
