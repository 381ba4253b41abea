using System;
using System.Collections.Generic;

using CommonFsSharp.Interfaces;

namespace NtfsSharp
{
    /// <summary>
    /// MFT representation
    /// </summary>
    internal class MasterFileTable
    {
        /// <summary>
        /// Bitmap attribute of entire MFT
        /// </summary>
        public MftRecordAttribute Bitmap => m_bitmap.Value;

        /// <summary>
        /// How many records are there in the MFT
        /// </summary>
        public ulong Count
        {
            // Always returns zero; callers cannot rely on it for the record count.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// C'tor
        /// </summary>
        public MasterFileTable(Ntfs partition)
        {
            m_partition = partition;
            // The MFT's own record is read straight from the volume at its starting cluster,
            // because its data attribute is not yet known.
            byte[] mftStartBytes = m_partition.VolumePartition.ReadFully(partition.Vbr.MftCluser * partition.Vbr.ClusterSizeBytes, partition.Vbr.MftRecordSizeBytes);

            // MTF file is in itself (inception!), so its file ref is also record 0:
            m_mftRecord = new MftFileRecord(MFT_RECORD, mftStartBytes, partition);

            // Expanding the physical MTF file so it will contain all the attributes from the additional physical segments
            ExpandPhysicalRecord(m_mftRecord);

            // Cached once expanded, so later record reads use the full run list of the MFT,
            // including extension records.
            m_data = m_mftRecord.GetData();
            // Built on first use, with one thread building it and all threads seeing the same
            // value.
            m_bitmap = new Lazy<MftRecordAttribute>(() => m_mftRecord.GetSingleAttribute(MftRecordAttribute.AttibuteType.Bitmap), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
        }

        /// <summary>
        /// Returns an expanded file record,
        /// May expand the record if needed
        /// </summary>
        public IMftFileRecord GetLogicalRecord(FileReference fr)
        {
            // Each call builds a fresh record from disk, so expansion never acts twice on the same
            // object.
            MftFileRecord physicalMftRecord = GetPhysicalRecord(fr);
            ExpandPhysicalRecord(physicalMftRecord);

            return physicalMftRecord;
        }

        /// <summary>
        /// Falls back to reading the data attribute while the constructor is still expanding the
        /// MFT and the cache is unset.
        /// </summary>
        protected IContentProvider Data
        {
            get
            {
                if (m_data == null)
                {
                    return m_mftRecord.GetData();
                }
                else
                {
                    return m_data;
                }
            }
        }

        /// <summary>
        /// Returns a file record by a file reference
        /// </summary>
        public MftFileRecord GetPhysicalRecord(FileReference fr)
        {
            // Record N sits at N times the record size within the MFT data; with 1024-byte
            // records, record 5 starts at byte 5120.
            return new MftFileRecord(fr, Data.ReadFully(m_partition.Vbr.MftRecordSizeBytes * fr.RecordNumber, m_partition.Vbr.MftRecordSizeBytes), m_partition);
        }

        /// <summary>
        /// Pulls in attributes kept in extension records listed by the attribute list, walking them
        /// breadth first.
        /// </summary>
        private void ExpandPhysicalRecord(MftFileRecord physicalRecord)
        {
            // Expanding the record - Using BFS here:
            var queue = new Queue<FileReference>();
            // The record itself is marked visited so a list naming it is not read again, and
            // cycles between records end.
            var visited = new HashSet<ulong> { physicalRecord.SelfFileReference.RecordNumber };
            foreach (FileReference item in physicalRecord.References)
            {
                queue.Enqueue(item);
            }

            // The list is removed only after its references are queued; once expanded, the
            // attributes sit directly on the record.
            physicalRecord.RemoveAttributes(MftRecordAttribute.AttibuteType.AttributeList);
            while (queue.Count > 0)
            {
                FileReference item = queue.Dequeue();
                // A record reachable by more than one path is merged only once.
                if (!visited.Add(item.RecordNumber))
                {
                    continue;
                }

                MftFileRecord rec = GetPhysicalRecord(item);
                foreach (MftRecordAttribute attr in rec.Attributes)
                {
                    if (attr.Type == MftRecordAttribute.AttibuteType.AttributeList)
                    {
                        // Checking more sub references
                        foreach (FileReference fr in rec.References)
                        {
                            queue.Enqueue(fr);
                        }
                    }
                    else
                    {
                        // Non-resident pieces of the same stream join one run list; anything else
                        // is appended.
                        physicalRecord.MergeAttribute(attr);
                    }
                }
            }
        }

        private IContentProvider m_data;
        private MftFileRecord m_mftRecord;
        private Ntfs m_partition;

        // Record 0 is the MTF (Hence it has a file reference that contains itself)
        private static readonly FileReference MFT_RECORD = new FileReference(0);
        private readonly Lazy<MftRecordAttribute> m_bitmap;
    }
}
