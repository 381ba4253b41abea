/*
 * Turns the record numbers from a FileReferenceIterator into base records read through the MFT,
 * one per MoveNext. A record that throws while it is read becomes a Fallible holding the
 * exception, so one bad record does not end the walk. Extension records are passed over without
 * being yielded. GetEnumerator returns this same instance, so every enumeration of it shares one
 * position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NtfsSharp.MFT.Interfaces;
using Ixdavan.Vba.Infra;

namespace NtfsSharp.MFT
{
    /// <summary>
    /// Walks the in-use MFT records; a record that can't be read becomes a failed entry, and
    /// extension records (which belong to a base record) are skipped.
    /// </summary>
    internal class MftRecordIterator : IMftRecordIterator
    {
        private readonly MasterFileTable m_mft;
        private readonly FileReferenceIterator m_fileReferences;

        public MftRecordIterator(Ntfs partition, MasterFileTable mft, FileReferenceIterator fileReferences)
        {
            Partition = partition;
            m_mft = mft;
            m_fileReferences = fileReferences;
        }

        public Ntfs Partition { get; }

        public ulong CurrentFileReference { get; private set; }

        public Fallible<IMftFileRecord> Current { get; private set; }

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            while (m_fileReferences.MoveNext())
            {
                CurrentFileReference = m_fileReferences.Current;
                try
                {
                    IMftFileRecord record = m_mft.GetLogicalRecord(new FileReference(CurrentFileReference));
                    // A nonzero base reference marks an extension record, and the loop moves on to
                    // the next number without yielding.
                    if (record.FileReferenceToBase != 0)
                    {
                        continue;
                    }

                    Current = new Fallible<IMftFileRecord>(record);
                }
                catch (Exception ex)
                {
                    // The exception converts to a failed Fallible, and CurrentFileReference still
                    // names the record that failed.
                    Current = ex;
                }

                return true;
            }

            // Current is null once the numbers run out.
            Current = null;
            return false;
        }

        public void Reset()
        {
            m_fileReferences.Reset();
            Current = null;
        }

        public void Dispose()
        {
        }

        public IEnumerator<Fallible<IMftFileRecord>> GetEnumerator()
        {
            return this;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
