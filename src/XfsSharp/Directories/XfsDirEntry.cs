using System;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using XfsSharp.Directories.BlockDirectory;

namespace XfsSharp.Directories
{
    /// <summary>
    /// A listed directory entry: name and inode number; its kind comes from the entry's file type,
    /// or from the inode where the volume keeps no file types.
    /// </summary>
    internal class XfsDirEntry : IDirEntry
    {
        private const byte FileTypeUnknown = 0;
        private const byte FileTypeRegular = 1;
        private const byte FileTypeDirectory = 2;
        private const byte FileTypeSymlink = 7;

        private readonly Xfs m_partition;
        private readonly BlockDirectoryEntry m_entry;

        public XfsDirEntry(Xfs partition, BlockDirectoryEntry entry)
        {
            m_partition = partition;
            m_entry = entry;
        }

        public ulong InodeNumber => m_entry.InodeNumber;

        public string Name => m_entry.Name;

        public bool IsFile => m_entry.FileType == FileTypeUnknown ? m_partition.GetInode(InodeNumber).IsFile : m_entry.FileType == FileTypeRegular;

        public bool IsDirectory => m_entry.FileType == FileTypeUnknown ? m_partition.GetInode(InodeNumber).IsDirectory : m_entry.FileType == FileTypeDirectory;

        public bool IsLink => m_entry.FileType == FileTypeUnknown ? m_partition.GetInode(InodeNumber).IsLink : m_entry.FileType == FileTypeSymlink;

        /// <summary>
        /// XfsSharp lists directories only; it has no directory or file objects to hand out.
        /// </summary>
        public IDirectory AsDirectory()
        {
            throw new NotSupportedException("XFS directories are listed with Xfs.ReadDirectory");
        }

        public IFile AsFile()
        {
            throw new NotSupportedException("XFS file contents are not read");
        }

        public DateTime? CreationTimestampUtc => null;

        public DateTime? LastAccessTimestampUtc => null;

        public DateTime? LastWriteTimestampUtc => null;

        public DirEntryAttribute[] SpecialAttributes => new DirEntryAttribute[0];
    }
}
