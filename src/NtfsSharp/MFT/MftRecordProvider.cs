/*
 * Reads one MFT record by its number from the MFT's own data, which the constructor takes from
 * record 0. Each read fills the buffer given at construction, and that buffer's length is taken as
 * the record size. A failure inside GetRecord, whether out of range, a read error or an extension
 * record, comes back as a failed Fallible rather than as a thrown exception.
 */
using System;
using CommonFsSharp.Interfaces;
using NtfsSharp.MFT.Exceptions;
using NtfsSharp.MFT.Interfaces;
using Ixdavan.Vba.Infra;

namespace NtfsSharp.MFT
{
    /// <summary>
    /// Reads single MFT records into one reused buffer.
    /// </summary>
    internal class MftRecordProvider : IMftRecordProvider
    {
        private readonly Ntfs m_partition;
        private readonly byte[] m_buffer;
        private readonly MftRecordAttribute m_mftData;

        public MftRecordProvider(Ntfs partition, byte[] buffer)
        {
            m_partition = partition;
            m_buffer = buffer;
            m_mftData = partition.GetRecord(new FileReference(0)).GetData();
        }

        /// <summary>
        /// Size of the MFT's data, i.e. of all its records.
        /// </summary>
        public ulong TotalDataSizeInBytes => m_mftData.GetContentLength();

        public Fallible<IMftFileRecord> GetRootRecord()
        {
            return GetRecord(MftSpecialRecordReference.IndexRootRef);
        }

        public Fallible<IMftFileRecord> GetRecord(ulong fileRef)
        {
            try
            {
                // With a 1024-byte buffer, record 5 starts at 5120 and must end by 6144 within the
                // data.
                ulong offset = fileRef * (ulong)m_buffer.Length;
                if (offset + (ulong)m_buffer.Length > TotalDataSizeInBytes)
                {
                    throw new OffsetOutOfDataBoundsException(offset, TotalDataSizeInBytes);
                }

                m_mftData.ReadFully(m_buffer, 0, offset, (uint)m_buffer.Length);
                var record = new MftFileRecord(new FileReference(fileRef), m_buffer, m_partition);
                if (record.FileReferenceToBase != 0)
                {
                    // This is thrown inside the try, so the caller receives it as a failed result.
                    throw new IrregularMftRecordException(fileRef, m_partition.Name);
                }

                return new Fallible<IMftFileRecord>(record);
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
    }
}
