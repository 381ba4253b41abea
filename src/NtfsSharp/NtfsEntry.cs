using System;

using CommonFsSharp;
using CommonFsSharp.Interfaces;

using NtfsSharp.Index;
using NtfsSharp.MftRecordAttributeHelpres;

using Ixdavan.Infra;

namespace NtfsSharp
{
    /// <summary>
    /// Common File System wrapper for NTFS directory entries
    /// </summary>
    internal class NtfsEntry : NtfsDirEntry, IFileSystemEntry
    {
        /// <summary>
        /// C'tor
        /// </summary>
        public NtfsEntry(FileNameAttribute fileNameAttribute, FileReference fileReference, Ntfs partition, FullPath fullPath) : base(fileNameAttribute, fileReference, partition)
        {
            FullPath = fullPath;
            // Size is computed on first access only, since it may open the file and read its data
            // attribute.
            m_sizeInBytes = new Lazy<ulong?>(GetSizeInBytes);
        }

        /// <summary>
        /// Self defined full path
        /// </summary>
        public FullPath FullPath { get; }

        /// <summary>
        /// Size of the file on disk
        /// </summary>
        public ulong? SizeBytes => m_sizeInBytes.Value;

        /// <summary>
        /// String representation
        /// </summary>
        public override string ToString()
        {
            return $"FullPath={FullPath} Size={SizeBytes}";
        }

        /// <summary>
        /// Returns null for directories, unsupported entries, or when the tweak disables sizes from
        /// the file system.
        /// </summary>
        private ulong? GetSizeInBytes()
        {
            if (IsFile && IsSupported && Tweaks.Get<FsSharpTweaksRepository>().GetFileSizeFromFs.Value)
            {
                // Links report zero instead of following their data.
                return IsLink ? 0 : AsFile().SizeInBytes;
            }

            return null;
        }

        private readonly Lazy<ulong?> m_sizeInBytes;
    }
}
