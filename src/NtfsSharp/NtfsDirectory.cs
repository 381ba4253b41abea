/*
 * Lists the entries of an NTFS directory by reading its IndexRoot and IndexAllocation attributes
 * into an IndexRoot. Each index entry is then wrapped in an NtfsDirEntry.
 */
using System.Collections.Generic;
using System.Linq;

using CommonFsSharp.Interfaces;

using NtfsSharp.Index;

namespace NtfsSharp
{
    internal class NtfsDirectory : IDirectory
    {
        /// <summary>
        /// Entries whose record number is below this value, for example 5, are left out of the
        /// unfiltered listing.
        /// </summary>
        private static readonly ulong FIRST_USER_FILE_INDEX = 20;

        private readonly IndexRoot m_root;
        private readonly Ntfs m_partition;

        internal NtfsDirectory(IMftFileRecord record, Ntfs partition)
        {
            // GetSingleAttribute returns null when the attribute is absent, so indexAlloc can be
            // null here.
            MftRecordAttribute indexAlloc = record.GetSingleAttribute(MftRecordAttribute.AttibuteType.IndexAllocation);
            MftRecordAttribute indexRoot = record.GetSingleAttribute(MftRecordAttribute.AttibuteType.IndexRoot);

            m_partition = partition;
            m_root = new IndexRoot(indexRoot, indexAlloc, partition.Vbr.SectorSizeBytes);
        }

        /// <summary>
        /// Returns entries in the current dir by a given name
        /// </summary>
        public IEnumerable<IDirEntry> GetEntries(string name)
        {
            // Lookup by name does not apply the record-range, in-use or normal-name filters used
            // by the other overload.
            return from a in m_root.GetEntries() where a.FileNameAttribute.FileNameEquals(name) select new NtfsDirEntry(a.FileNameAttribute, a.FileReference, m_partition);
        }

        /// <summary>
        /// Returns entries in the current dir
        /// </summary>
        public IEnumerable<IDirEntry> GetEntries()
        {
            return from a in m_root.GetEntries() where IsValidFileRecord(a.FileReference) && a.FileNameAttribute.IsNormalFileName select new NtfsDirEntry(a.FileNameAttribute, a.FileReference, m_partition);
        }

        private bool IsValidFileRecord(FileReference fr)
        {
            // Both the record-number floor and the partition's in-use check must pass.
            return fr.RecordNumber >= FIRST_USER_FILE_INDEX && m_partition.IsRecordInUse(fr.RecordNumber);
        }
    }
}
