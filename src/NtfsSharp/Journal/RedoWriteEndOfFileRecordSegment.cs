/*
 * Applies a write at the end of an MFT file record segment during redo, comparing against the
 * bytes expected before the write. When old and new data have equal length, the bytes are
 * overwritten in place. Otherwise the tail of the record is shifted to make or remove room, and
 * the in-use byte count is adjusted by the difference. After either path writes, MftRecord.Fixdown
 * runs on the record before true is returned.
 */
using System;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
    class RedoWriteEndOfFileRecordSegment : AbstractOperation
    {
        private readonly ushort m_attrOffset;
        private byte[] m_oldData;
        private bool m_canResize;

        public RedoWriteEndOfFileRecordSegment(LogRecord rec) : this(rec, RecoveryPass.Redo)
        {
        }

        private RedoWriteEndOfFileRecordSegment(LogRecord rec, RecoveryPass pass) : base(rec, pass)
        {


            // A resize is allowed only when the new data is non-empty and ends before size, which
            // is the client data length plus DATA_START_OFFSET.
            var size = rec.ClientDataLength + LogRecord.DATA_START_OFFSET;
            if (pass == RecoveryPass.Redo)
            {
                m_oldData = rec.GetUndoData();
                m_canResize = ( rec.RedoLength > 0 && rec.RedoOffset + rec.RedoLength < size);
            }
            else if(pass == RecoveryPass.Undo)
            {
                m_oldData = rec.GetRedoData();
                m_canResize = (rec.UndoLength > 0 && rec.UndoOffset + rec.UndoLength < size);
            }

            m_attrOffset = rec.RecordOffset;
        }


        public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            var recordSize = (int)partition.Vbr.MftRecordSizeBytes;
            ushort sectorSizeBytes = partition.Vbr.SectorSizeBytes;
            var arr = GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
            if (arr == null)
            {
                return false;
            }

            if (m_data.Length == m_oldData.Length)
            {
                ValidateWithinRange(recordSize);

                if (IsAlreadyApplied(arr))
                {
                    return false;
                }

                if (ShouldDoExtraVerification && arr.CompareTo(m_offsetInBuffer, m_oldData, 0, m_oldData.Length) != 0)
                {
                    throw new Exception("undo buffer doesn't match");
                }

                arr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
            }
            else
            {
                if (!m_canResize)
                {
                    throw new Exception("The operation data is null");
                }

                // Positive when growing and negative when shrinking: old 16 bytes and new 24 give
                // 8, while old 24 and new 16 give -8.
                int expansionSize =  m_data.Length - m_oldData.Length;
                ValidateAllignedTo8(m_data.Length);
                ValidateAllignedTo8(m_oldData.Length);
                ValidateWithinRange(recordSize);

                if (IsAlreadyApplied(arr))
                {
                    return false;
                }

                // Growing moves the bytes at the write offset forward by the expansion and drops
                // the same count from the end, so the copy stays inside recordSize. The new data
                // is then written into the gap.
                if (m_data.Length > m_oldData.Length)
                {
                    // copy the rest of the record and update bytesInUse
                    arr.CopyFrom(m_offsetInBuffer + expansionSize, arr, m_offsetInBuffer, recordSize - m_offsetInBuffer - expansionSize);

                    arr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
                    IncBytesInUse(arr, expansionSize);
                }
                else
                {
                    if ((m_offsetInBuffer + m_oldData.Length) > recordSize)
                    {
                        throw new Exception("beyond record size");
                    }
                    // Shrinking pulls the bytes after the old data back by the difference. With
                    // expansion -8, the copy starts 8 bytes later and is recordSize - offset - 8
                    // long.
                    arr.CopyFrom(m_offsetInBuffer, arr, m_offsetInBuffer - expansionSize, recordSize - m_offsetInBuffer + expansionSize);
                    arr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
                    IncBytesInUse(arr, expansionSize);
                }
            }

            MftRecord.Fixdown(arr, sectorSizeBytes);

            return true;
        }
    }
}
