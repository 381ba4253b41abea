/*
 * Describes a directory listing entry: its name, whether it is a file, directory or link,
 * conversions to the matching view, optional UTC timestamps and special attributes.
 */
using System;

namespace CommonFsSharp.Interfaces
{
    public interface IDirEntry
    {
        bool IsFile { get; }
        bool IsDirectory { get; }
        bool IsLink { get; }
        string Name { get; }
        IDirectory AsDirectory();
        IFile AsFile();

        DateTime? CreationTimestampUtc { get; }
        DateTime? LastAccessTimestampUtc { get; }
        DateTime? LastWriteTimestampUtc { get; }
        DirEntryAttribute[] SpecialAttributes { get; }
    }
}
