using System;
using System.Collections.Generic;
using System.Linq;
using CommonFsSharp.Interfaces;
using NtfsSharp.MFT.Interfaces;
using NtfsSharp.MftRecordAttributeHelpres;
using Ixdavan.Infra.Log;
using Ixdavan.Vba.Infra;

namespace NtfsSharp.MFT
{
    internal partial class NtfsFileSystemIterator : IEnumerator<Fallible<IFileSystemEntry>>, ISummableFileSystemParser, ISummable<MftPartitionParsingSummary>
    {
        /// <summary>
        /// Shared by all instances; messages go to the logger for this class.
        /// </summary>
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Record numbers whose records, and everything beneath them, are skipped. It starts with
        /// records 0 to 34 except the root and grows as directories under them are found.
        /// </summary>
        private readonly ISet<ulong> m_recordNumbersToIgnore = new SortedSet<ulong>();
        /// <summary>
        /// Holds the extra entries produced when one record has several names, so MoveNext can
        /// return them one per call.
        /// </summary>
        private readonly Stack<Fallible<IFileSystemEntry>> m_pendingEntries = new Stack<Fallible<IFileSystemEntry>>();
        private readonly ICache<ulong, string> m_dirCache;
        private readonly IMftRecordIterator m_mftRecordIterator;

        public NtfsFileSystemIterator(ICache<ulong, string> dirCache, IMftRecordIterator mftRecordIterator)
        {
            m_dirCache = dirCache;
            m_mftRecordIterator = mftRecordIterator;

            // Marks every record below MinPostRecoveryEntriesRef (35) as ignored, so records 0..34
            // apart from 5 are filtered out.
            for (int entryNumber = 0; entryNumber < MftSpecialRecordReference.MinPostRecoveryEntriesRef; entryNumber++)
            {
                // The root directory is kept because every path is built under it.
                if (entryNumber == MftSpecialRecordReference.IndexRootRef)
                {
                    continue;
                }
                m_recordNumbersToIgnore.Add((ulong)entryNumber);
            }
        }

        public int IteratedRecordCount { get; private set; }

        public int ValidEntriesCount { get; private set; }

        public Fallible<IFileSystemEntry> Current { get; private set; }

        object System.Collections.IEnumerator.Current => Current;

        /// <summary>
        /// Each call returns one entry. A record with several names yields them over several calls,
        /// and a record that fails becomes an error entry instead of ending the enumeration.
        /// </summary>
        public bool MoveNext()
        {
            // Any names still pending from the previous record are returned before the next record
            // is read.
            if (m_pendingEntries.Count > 0)
            {
                ValidEntriesCount++;
                Current = m_pendingEntries.Pop();
                return true;
            }

            // Records that produce no entry are skipped inside this loop, so one call may read
            // many records.
            while (m_mftRecordIterator.MoveNext())
            {
                IteratedRecordCount++;
                System.Diagnostics.Debug.Assert(m_mftRecordIterator.Current != null, "m_mftRecordIterator.Current != null");

                try
                {
                    // An unreadable record is thrown here so that the catch below turns it into an
                    // error Current.
                    if (!m_mftRecordIterator.Current.IsValid)
                    {
                        throw new ApplicationException($"Invalid filerecord: {m_mftRecordIterator.CurrentFileReference}", m_mftRecordIterator.Current.Exception);
                    }

                    IMftFileRecord mftRecord = m_mftRecordIterator.Current.Object;

                    // The record-level check runs first, which avoids reading attributes of
                    // metadata records.
                    if (NeedToIgnoreEntry(mftRecord, null))
                    {
                        continue;
                    }

                    StandardInformationAttribute standardInformation = mftRecord.GetSingleAttribute(MftRecordAttribute.AttibuteType.StandardInformation).CastToStartdardInformation();

                    IEnumerable<FileNameAttribute> windowsFileNames = this.GetAllWindowsFileNameAttributes(mftRecord);

                    // Only the first directory name goes into the cache, so a directory's children
                    // always resolve to one path even when it has several names.
                    bool hasFoundDir = false;
                    foreach (FileNameAttribute curentryFileName in windowsFileNames)
                    {
                        if (NeedToIgnoreEntry(mftRecord, curentryFileName))
                        {
                            continue;
                        }

                        IFileSystemEntry entry = this.CreateFileSystemEntry(mftRecord, curentryFileName, standardInformation);

                        if (entry.IsDirectory && !hasFoundDir)
                        {
                            // This must happen before later records look up their parent. That
                            // works only if a parent directory is iterated before its children.
                            m_dirCache.AddOrUpdateValue(m_mftRecordIterator.CurrentFileReference, System.IO.Path.Combine(entry.FullPath.ParentFolderPath, entry.FullPath.EntryName));
                            hasFoundDir = true;
                        }

                        m_pendingEntries.Push(new Fallible<IFileSystemEntry>(entry));
                    }

                    // This is the case when every name pointed into an ignored folder.
                    if (m_pendingEntries.Count == 0)
                    {
                        continue;
                    }

                    // The first entry is returned now and any others stay on the stack. Because it
                    // is a stack, names come out in reverse order of pushing.
                    Current = m_pendingEntries.Pop();
                    ValidEntriesCount++;

                    return true;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged only at Info and come back as a failed entry. The
                    // caller must check Current for failure.
                    s_logger.Info(ex);
                    Current = ex;
                    return true;
                }
            }

            s_logger.Info($"Reached the end of the partition: {m_mftRecordIterator.Partition.Name}. Total records found: {IteratedRecordCount}");
            return false;
        }

        /// <summary>
        /// Returns the Win32 names, dropping the Win32AndDos one when there are several, and then
        /// any POSIX names. DOS-only short names are never returned.
        /// </summary>
        private IEnumerable<FileNameAttribute> GetAllWindowsFileNameAttributes(IMftFileRecord mftRecord)
        {
            IReadOnlyList<FileNameAttribute> allFileNames = mftRecord.GetAttributes(MftRecordAttribute.AttibuteType.FileName).Select(x => x.CastToFileName()).ToList();
            List<FileNameAttribute> validFiles = new List<FileNameAttribute>(2);
            // HasFlag matches both Win32 and Win32AndDos, because the combined value includes the
            // Win32 bit.
            validFiles.AddRange(allFileNames.Where(attr => attr.Namespace.HasFlag(FileNameAttribute.FileNameNamespace.Win32)));

            // A record holding a Win32 name and a combined Win32AndDos name keeps only the first,
            // so no duplicate entry appears.
            if (validFiles.Count > 1)
            {
                validFiles.RemoveAll(attr => attr.Namespace.HasFlag(FileNameAttribute.FileNameNamespace.Win32AndDos));
            }

            // Equals is used so that only pure POSIX names match, not combined values.
            validFiles.AddRange(allFileNames.Where(attr => attr.Namespace.Equals(FileNameAttribute.FileNameNamespace.Posix)));
            return validFiles;
        }

        private IFileSystemEntry CreateFileSystemEntry(IMftFileRecord mftRecord, FileNameAttribute fileNameAttribute, StandardInformationAttribute standardInformation)
        {
            // The root gets an empty name so that children's paths do not contain its own name.
            var entryName = mftRecord.SelfFileReference.RecordNumber == MftSpecialRecordReference.IndexRootRef ? string.Empty : fileNameAttribute.FileName;

            var fullPath = new CommonFsSharp.FullPath
            {
                EntryName = entryName,
                ParentFolderPath = m_dirCache.GetValue(fileNameAttribute.ParentDirectory.RecordNumber),
                PhysicalPath = string.Empty
            };

            return new MftShortFileEntry(mftRecord, standardInformation, fileNameAttribute, fullPath);
        }

        public void Reset()
        {
            m_mftRecordIterator.Reset();
        }

        public void Dispose()
        {
            m_mftRecordIterator.Dispose();
        }

        /// <summary>
        /// When fileNameAttribute is null the record itself is checked. Otherwise the named parent
        /// is checked, and ignored subdirectories are added to the ignore set so that their
        /// children are skipped too.
        /// </summary>
        private bool NeedToIgnoreEntry(IMftFileRecord mftRecord, FileNameAttribute fileNameAttribute)
        {
            if (fileNameAttribute == null) // No FileName attribute. Check metadata.
            {
                if (mftRecord.IsMetaFile)
                {
                    return true;
                }

                ulong currentEntryRecordNumber = mftRecord.SelfFileReference.RecordNumber;

                if (m_recordNumbersToIgnore.Contains(currentEntryRecordNumber))
                {
                    return true;
                }
            }
            else // Check parent directory
            {
                ulong parentEntryRecordNumber = fileNameAttribute.ParentDirectory.RecordNumber;

                if (m_recordNumbersToIgnore.Contains(parentEntryRecordNumber))
                {
                    if (mftRecord.IsDirectory)
                    {
                        // This spreads the ignore set down the tree. It only catches grandchildren
                        // that are iterated after this directory.
                        m_recordNumbersToIgnore.Add(mftRecord.SelfFileReference.RecordNumber);
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
