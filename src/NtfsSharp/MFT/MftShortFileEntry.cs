/*
 * Presents one name of an already read MFT record as a file-system entry. Times and the link flag
 * come from the given standard information attribute, and the name comes from the given file name
 * attribute. Kind, size and reparse points come from the record itself. Opening the entry as a
 * directory or a file hands off to a new NtfsDirEntry built from the same name and record
 * reference.
 */
using System;
using System.Linq;
using CommonFsSharp;
using CommonFsSharp.Interfaces;
using NtfsSharp.MftRecordAttributeHelpres;
using NtfsSharp.Reparse;

namespace NtfsSharp.MFT
{
    /// <summary>
    /// An entry found by the MFT walk, built from the record already read: one per file name.
    /// </summary>
    internal class MftShortFileEntry : IFileSystemEntry
    {
        private readonly IMftFileRecord m_record;
        private readonly StandardInformationAttribute m_standardInformation;
        private readonly FileNameAttribute m_fileName;

        public MftShortFileEntry(IMftFileRecord record, StandardInformationAttribute standardInformation, FileNameAttribute fileName, FullPath fullPath)
        {
            m_record = record;
            m_standardInformation = standardInformation;
            m_fileName = fileName;
            FullPath = fullPath;
        }

        public FullPath FullPath { get; }

        /// <summary>
        /// Size of the unnamed data stream; null for directories.
        /// </summary>
        public ulong? SizeBytes => IsFile ? m_record.GetData()?.GetContentLength() : null;

        public bool IsFile => m_record.IsFile;

        public bool IsDirectory => m_record.IsDirectory;

        public bool IsLink => m_standardInformation.IsLink;

        public string Name => m_fileName.FileName;

        public DateTime? CreationTimestampUtc => m_standardInformation.CreationTimestampUtc;

        public DateTime? LastAccessTimestampUtc => m_standardInformation.LastAccessTimestampUtc;

        public DateTime? LastWriteTimestampUtc => m_standardInformation.LastWriteTimestampUtc;

        /// <summary>
        /// Gives one entry per reparse point attribute on the record, each showing its tag. An
        /// attribute of that type that is not a ReparsePointAttribute makes the cast throw.
        /// </summary>
        public DirEntryAttribute[] SpecialAttributes => m_record.GetAttributes(MftRecordAttribute.AttibuteType.ReparsePoint)
            .Select(attribute => new DirEntryAttribute("Reparse Point", false, $"Reparse Tag = {((ReparsePointAttribute)attribute).ReparseTag}"))
            .ToArray();

        public IDirectory AsDirectory()
        {
            // The record must be an MftFileRecord for its partition to be reached; any other
            // IMftFileRecord implementation throws InvalidCastException, and AsFile below does the
            // same.
            return new NtfsDirEntry(m_fileName, m_record.SelfFileReference, ((MftFileRecord)m_record).Partition).AsDirectory();
        }

        public IFile AsFile()
        {
            return new NtfsDirEntry(m_fileName, m_record.SelfFileReference, ((MftFileRecord)m_record).Partition).AsFile();
        }

        public override string ToString()
        {
            return $"FullPath={FullPath}";
        }
    }
}
