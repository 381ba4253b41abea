/*
 * Applies single NTFS journal records to an in-memory copy of the cluster they target, during
 * either the redo pass or the undo pass. AbstractOperation takes the payload for the chosen pass
 * and the byte offset inside the target record when it is constructed. Exec then finds the FILE or
 * INDX record in the cluster and checks its signature and fixups. It skips the work when the
 * record's own LSN shows the change is already past (redo) or not yet made (undo), applies the
 * byte change, and calls Fixdown before returning true. The subclasses insert, delete or overwrite
 * index-root entries in MFT records and keep the attribute and record length fields in step with
 * the bytes they move.
 */
using System;
using System.Runtime.Serialization;
using CommonFsSharp;
using NtfsSharp.Index;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    internal abstract class AbstractOperation : ILogOperation
    {
        /// <summary>
        /// Fixed at construction. It selects both the payload and the LSN direction used by
        /// GetRecordArr.
        /// </summary>
        protected RecoveryPass m_pass;
        protected byte[] m_data;
        /// <summary>
        /// This is the record offset plus the attribute offset from the log record, so it is
        /// relative to the start of the target record, not the cluster.
        /// </summary>
        protected int m_offsetInBuffer;
        protected readonly Lsn m_lsn;
        protected static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        protected readonly ushort m_clusterIdx;
        protected LogOperationTypes m_redoOp;
        protected LogOperationTypes m_undoOp;

        public abstract bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader);
        public ulong TargetLcn { get; }
        protected bool ShouldDoExtraVerification => (bool)Tweaks.Get<FsSharpTweaksRepository>().FsSharpNtfsExtraVerification;

        protected enum RecordType
        {
            File,
            Index
        }

        protected AbstractOperation(LogRecord rec, RecoveryPass pass)
        {
            m_pass = pass;

            if (m_pass == RecoveryPass.Redo)
            {
                m_data = rec.GetRedoData();
            }
            else if (m_pass == RecoveryPass.Undo)
            {
                m_data = rec.GetUndoData();
            }
            // Subclasses may shift this offset further, either in their constructor or per call
            // through UpdateOffsetInBuffer.
            m_offsetInBuffer = rec.RecordOffset + rec.AttributeOffset;
            TargetLcn = rec.TargetLcn;
            m_lsn = rec.Lsn;
            m_clusterIdx = rec.ClusterIndex;
            m_redoOp = rec.RedoOp;
            m_undoOp = rec.UndoOp;
        }

        public override string ToString()
        {
            if (m_pass == RecoveryPass.Redo)
            {
                return $"{m_redoOp} 0x{m_lsn.RawLsn.ToString("x")}";
            }
            if (m_pass == RecoveryPass.Undo)
            {
                return $"{m_undoOp} 0x{m_lsn.RawLsn.ToString("x")}";
            }
            return base.ToString();
        }

        /// <summary>
        /// Logs the operation header first, so a failure inside Exec can be traced back to its log
        /// record.
        /// </summary>
        public bool ExecLogOperation(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            this.PrintRecordDeclerationLine();
            return this.Exec(clusterData, partition, restartHeader);
        }

        /// <summary>
        /// When the cluster is larger than one record, the record is cut out at the record's
        /// cluster index times the sector size. For example, with a 4096-byte cluster, 1024-byte
        /// records, 512-byte sectors and index 2, the record starts at byte 1024. Otherwise the
        /// whole buffer is used as the record.
        /// </summary>
        protected PartialArray GetRecord(byte[] data, ushort recordSize, ushort sectorSize)
        {
            PartialArray recordArr;
            // this other calculation is only for dealing with compensations log lines that target a cluster instead of a mft record
            if (recordSize < data.Length)
                recordArr = new PartialArray(data, m_clusterIdx * sectorSize, recordSize);
            else
                recordArr = new PartialArray(data, 0, data.Length);
            return recordArr;
        }

        /// <summary>
        /// Only MalformedRecord is caught, so any other exception from signature or fixup handling
        /// still propagates. Fixup runs after the signature check and changes the buffer in place.
        /// </summary>
        protected bool ValidateRecord(PartialArray arr, string expectedSig, ushort sectorSize)
        {
            try
            {
                MftRecord.ValidateSignature(arr, expectedSig);
                MftRecord.Fixup(arr, sectorSize);
                return true;
            }
            catch (MalformedRecord)
            {
                s_logger.Info("record malformed, assume garbage");
            }
            return false;
        }

        /// <summary>
        /// An equal LSN also counts as newer, so a redo whose LSN is already stamped on the record
        /// is skipped.
        /// </summary>
        private bool IsNewerRecord(PartialArray arr, RestartHeader restartHeader)
        {
            var recordLsn = restartHeader.GenLsn(MftRecord.GetLsn(arr));
            if (recordLsn.CompareTo(m_lsn) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The comparison is strict, so an undo whose LSN equals the record's LSN still runs.
        /// </summary>
        private bool IsOlderRecord(PartialArray arr, RestartHeader restartHeader)
        {
            var recordLsn = restartHeader.GenLsn(MftRecord.GetLsn(arr));
            if (recordLsn.CompareTo(m_lsn) < 0)
            {
                return true;
            }
            return false;
        }

        protected bool DoesIndexMatchUndo(PartialArray recordArr)
        {
            // This compares 8 bytes at entry offset 16 with the payload, plus a byte run at offset
            // 80 whose length is the byte at offset 80 times 2 plus 2. A value of 5 compares 12
            // bytes.
            var indexEntryFilenameLength = recordArr.ToByte(m_offsetInBuffer + 80) * 2 + 2;
            var doesMatchUndo =
                recordArr.ToUInt64(m_offsetInBuffer + 16) ==
                BitConverter.ToUInt64(m_data, 16) &&
                recordArr.CompareTo(m_offsetInBuffer + 80, m_data, 80,
                    indexEntryFilenameLength) == 0;
            return doesMatchUndo;
        }

        /// <summary>
        /// Shifts the tail right first and then writes the payload, because the reverse order would
        /// overwrite the payload. With offset 200, a 16-byte payload and size 1024, the 808 bytes
        /// at 200 move to 216 and the last 16 bytes of the record are dropped.
        /// </summary>
        protected void MakeRoomAndCopy(PartialArray recordArr, int idxSize)
        {
            recordArr.CopyFrom(m_offsetInBuffer + m_data.Length, recordArr, m_offsetInBuffer,
                idxSize - m_offsetInBuffer - m_data.Length);
            recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
        }

        protected bool IsAlreadyApplied(PartialArray recordArr)
        {
            if (recordArr.CompareTo(m_offsetInBuffer, m_data, 0, m_data.Length) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For example, offset 1000 with a 32-byte payload fails against a 1024-byte record,
        /// because 1032 is greater than 1024.
        /// </summary>
        protected void ValidateWithinRange(int idxSize)
        {
            if (m_offsetInBuffer + m_data.Length > idxSize)
                throw new Exception(
                    $"beyond record size. m_offsetInBuffer={m_offsetInBuffer} m_data.LengthInBytes={m_data.Length} idxSize={idxSize}");
        }

        protected void ValidateLengthAllignedTo8()
        {
            this.ValidateAllignedTo8(m_data.Length);
        }

        protected void ValidateAllignedTo8(int length)
        {
            // Masking the low three bits tests divisibility by 8. For example, 24 passes and 20
            // throws.
            if ((length & 7) != 0)
                throw new Exception($"{length} not alligned to 8");
        }

        /// <summary>
        /// The index node header starts at byte 24. Entries begin at 24 plus its first field and
        /// must end exactly at 24 plus its total size. The allocated size must cover the total size
        /// and equal the record size minus 24.
        /// </summary>
        protected void ValidateIndex(int indexRecordSize, PartialArray recordArr)
        {
            uint indexHeaderStartOffset =
                24 + recordArr.ToUInt32(24);
            var totalSize =
                recordArr.ToUInt32(24 + IndexNode.TOTAL_SIZE_OFFSET);
            uint indexHeaderEndOffset = 24 + totalSize;
            ValidateIndexList(recordArr, indexHeaderStartOffset, indexHeaderEndOffset);
            uint allocSize =
                recordArr.ToUInt32(24 + IndexNode.ALLOCATED_SIZE_OFFSET);
            if (totalSize > allocSize || allocSize != indexRecordSize - 24)
            {
                throw new Exception("Bad index length");
            }
        }

        protected void ValidateIndexList(PartialArray recordArr, uint startOffset, uint endOffset)
        {
            uint nextEntryOffset = startOffset;
            bool endOfIndex = false;
            // A zero entry length ends the walk, so a corrupt entry cannot loop forever at the
            // same offset.
            while (nextEntryOffset <= endOffset && !endOfIndex)
            {
                var indexLength =
                    recordArr.ToUInt16((int)nextEntryOffset + 8);
                var flags = (IndexEntryFlags)recordArr.ToByte((int)nextEntryOffset + 12);
                endOfIndex = flags.HasFlag(IndexEntryFlags.LastInNode) || indexLength == 0;
                this.ValidateAllignedTo8(indexLength);
                nextEntryOffset += indexLength;
            }

            // The entry lengths must add up exactly to the end offset, and the last entry visited
            // must be flagged LastInNode or have zero length.
            if (nextEntryOffset != endOffset)
            {
                throw new Exception("bad index record length");
            }

            if (!endOfIndex)
            {
                throw new Exception("missing end of index");
            }
        }

        /// <summary>
        /// Returns null only when a valid record's LSN shows there is nothing to do. A record that
        /// fails validation is still returned, with no LSN check.
        /// </summary>
        protected PartialArray GetRecordArr(byte[] data, Ntfs partition, RestartHeader restartHeader,
            RecordType recType)
        {
            int filSize;
            string sig;
            if (recType == RecordType.File)
            {
                filSize = (int)partition.Vbr.MftRecordSizeBytes;
                sig = "FILE";
            }
            else
            {
                filSize = (int)partition.Vbr.IndexRecordSizeBytes;
                sig = "INDX";
            }

            var sectorSize = partition.Vbr.SectorSizeBytes;
            var recordArr = this.GetRecord(data, (ushort)filSize, sectorSize);
            bool validRecord = this.ValidateRecord(recordArr, sig, sectorSize);
            if (validRecord)
            {
                if (m_pass == RecoveryPass.Redo && IsNewerRecord(recordArr, restartHeader))
                {
                    s_logger.Info("actual record is newer, nothing to do");
                    return null;
                }

                if (m_pass == RecoveryPass.Undo && IsOlderRecord(recordArr, restartHeader))
                {
                    s_logger.Info("actual record is older, nothing to do");
                    return null;
                }
            }
            return recordArr;
        }

        /// <summary>
        /// A negative length works because casting it to uint and adding wraps around under C#'s
        /// default unchecked arithmetic. For example, -16 lowers 100 to 84.
        /// </summary>
        protected void IncIdxRootSize(PartialArray indexRecordArr, int length)
        {
            uint indexRootSize =
                indexRecordArr.ToUInt32(IndexRoot.NODE_START_OFFSET + IndexNode.TOTAL_SIZE_OFFSET);
            indexRootSize += (uint)length;
            indexRecordArr.FromUInt32(
                (IndexRoot.NODE_START_OFFSET + IndexNode.TOTAL_SIZE_OFFSET), indexRootSize);
        }

        /// <summary>
        /// Same as IncIdxRootSize, but for an INDX record, whose node header is at byte 24 rather
        /// than inside an index-root attribute.
        /// </summary>
        protected void IncIdxRecordSize(PartialArray indexRecordArr, int length)
        {
            uint indexRootSize =
                indexRecordArr.ToUInt32(24 + IndexNode.TOTAL_SIZE_OFFSET);
            indexRootSize += (uint)length;
            indexRecordArr.FromUInt32(
                (24 + IndexNode.TOTAL_SIZE_OFFSET), indexRootSize);
        }

        protected void IncIdxRootAllocatedSize(PartialArray indexRecordArr, int length)
        {
            uint indexRootSize =
                indexRecordArr.ToUInt32(IndexRoot.NODE_START_OFFSET + IndexNode.ALLOCATED_SIZE_OFFSET);
            indexRootSize += (uint)length;
            indexRecordArr.FromUInt32(
                (IndexRoot.NODE_START_OFFSET + IndexNode.ALLOCATED_SIZE_OFFSET), indexRootSize);
        }

        /// <summary>
        /// Returns the updated bytes-in-use value.
        /// </summary>
        protected uint IncBytesInUse(PartialArray recordArr, int length)
        {
            uint bytesInUse =
                recordArr.ToUInt32(MftFileRecord.BYTES_IN_USE_OFFSET);
            bytesInUse += (uint)length;
            recordArr.FromUInt32(MftFileRecord.BYTES_IN_USE_OFFSET, bytesInUse);
            return bytesInUse;
        }

        /// <summary>
        /// The attribute length is the 32-bit field at offset 4 of the attribute.
        /// </summary>
        protected void IncAttrLength(PartialArray attrArr, int length)
        {
            uint attrLength =
                attrArr.ToUInt32(4);
            attrLength += (uint)length;
            attrArr.FromUInt32(4, attrLength);
        }

        /// <summary>
        /// This adjusts the 32-bit field at offset 16 of the attribute, which holds the length of
        /// the resident value.
        /// </summary>
        protected void IncAttrResidentLength(PartialArray attrArr, int length)
        {
            uint attrResidentLength =
                attrArr.ToUInt32(16);
            attrResidentLength += (uint)length;
            attrArr.FromUInt32(16, attrResidentLength);
        }

        protected void PrintRecordDeclerationLine()
        {
            s_logger.Info("{0} ({1}) 0x{2:x}  ,Pass = {3}", m_redoOp, m_undoOp, m_lsn.RawLsn, m_pass);
        }
    }

    internal class RedoAction37 : AbstractRedoOperation
    {
        public RedoAction37(LogRecord rec) : base(rec)
        {
        }

        /// <summary>
        /// Zero-fills the payload's length at the offset and ignores the payload bytes. The range
        /// must end exactly at the MFT record size; for example, offset 1000 with 24 bytes fits a
        /// 1024-byte record.
        /// </summary>
        public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            int filSize = (int)partition.Vbr.MftRecordSizeBytes;
            ushort sectorSize = partition.Vbr.SectorSizeBytes;
            var recordArr = this.GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
            if (recordArr == null)
                return false;
            if (m_offsetInBuffer + m_data.Length != filSize)
                throw new Exception(
                    $"expcect to match the record size m_offsetInBuffer={m_offsetInBuffer} m_data.LengthInBytes={m_data.Length} filSize={filSize}");
            recordArr.SetTo(m_offsetInBuffer, 0, m_data.Length);
            MftRecord.Fixdown(recordArr, sectorSize);
            return true;
        }
    }

    internal class DeleteRootIndex : AddRemoveRootIndex
    {
        /// <summary>
        /// The base constructor loaded the payload for the pass. It is swapped here, because a
        /// delete removes the bytes logged as undo data and its undo puts back the bytes logged as
        /// redo data.
        /// </summary>
        public DeleteRootIndex(LogRecord rec, RecoveryPass pass) : base(rec, pass, -1)
        {
            // This is required because we want to reverse to do when undoing
            if (pass == RecoveryPass.Redo)
            {
                m_data = rec.GetUndoData();
            }
            else if (pass == RecoveryPass.Undo)
            {
                m_data = rec.GetRedoData();
            }
        }

        protected override bool ExecUnderlying(PartialArray recordArr, int filSize)
        {
            bool doAnyway = false;
            if (m_pass == RecoveryPass.Redo)
            {
                // In redo, the delete runs when the undo operation is a compensation record or
                // when the entry bytes are present at the offset.
                doAnyway =
                    (m_pass == RecoveryPass.Redo && m_undoOp == LogOperationTypes.CompensationlogRecord) ||
                    IsAlreadyApplied(recordArr);
            }
            else if (m_pass == RecoveryPass.Undo)
            {
                // In undo, the removal runs unless the payload already sits there and the entry
                // does not match by DoesIndexMatchUndo.
                doAnyway = !IsAlreadyApplied(recordArr) || DoesIndexMatchUndo(recordArr);
            }

            if (doAnyway)
            {
                // move left
                recordArr.CopyFrom(m_offsetInBuffer, recordArr, m_offsetInBuffer + m_data.Length,
                    filSize - m_offsetInBuffer - m_data.Length);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// m_sign is +1 for insert and -1 for delete. It sets the direction in which the five size
    /// fields move once the bytes have been shifted.
    /// </summary>
    internal abstract class AddRemoveRootIndex : AbstractOperation
    {
        private readonly ushort m_attrOffset;
        private int m_sign;

        public AddRemoveRootIndex(LogRecord rec, RecoveryPass pass, int sign) : base(rec, pass)
        {
            // Only the record offset is used here, so it points at the attribute header rather
            // than at the entry.
            m_attrOffset = rec.RecordOffset;
            m_sign = sign;
        }

        protected abstract bool ExecUnderlying(PartialArray recordArr, int filSize);

        public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            int filSize = (int)partition.Vbr.MftRecordSizeBytes;
            ushort sectorSize = partition.Vbr.SectorSizeBytes;
            var recordArr = this.GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
            if (recordArr == null)
                return false;
            var attrPartialArray = new PartialArray(recordArr, m_attrOffset);
            var attrType =
                (MftRecordAttribute.AttibuteType)attrPartialArray.ToUInt32(0);
            if (attrType != MftRecordAttribute.AttibuteType.IndexRoot)
                throw new Exception("wrong attrType " + attrType);
            // The 16-bit value at offset 20 of the attribute is used as the start of the index
            // root inside the attribute.
            var idxRootOffset =
                attrPartialArray.ToUInt16(20);
            var idxRootPartialArray = new PartialArray(attrPartialArray, idxRootOffset);
            ValidateWithinRange(filSize);
            ValidateLengthAllignedTo8();
            // Size fields change only when ExecUnderlying actually moved bytes. For example, a
            // 24-byte insert adds 24 to the attribute length, resident length, bytes in use, and
            // index-root total and allocated size.
            if (this.ExecUnderlying(recordArr, filSize))
            {
                IncAttrLength(attrPartialArray, m_sign * m_data.Length);
                IncAttrResidentLength(attrPartialArray, m_sign * m_data.Length);
                IncBytesInUse(recordArr, m_sign * m_data.Length);
                IncIdxRootSize(idxRootPartialArray, m_sign * m_data.Length);
                IncIdxRootAllocatedSize(idxRootPartialArray, m_sign * m_data.Length);
                MftRecord.Fixdown(recordArr, sectorSize);
                return true;
            }

            return false;
        }
    }

    internal class RedoAddRootIndex : AddRemoveRootIndex
    {
        public RedoAddRootIndex(LogRecord rec, RecoveryPass pass = RecoveryPass.Redo) : base(rec, pass, 1)
        {
        }

        /// <summary>
        /// Skipping when the payload is already present keeps a replayed insert from adding the
        /// entry twice.
        /// </summary>
        protected override bool ExecUnderlying(PartialArray recordArr, int filSize)
        {
            if (IsAlreadyApplied(recordArr))
                return false;
            this.MakeRoomAndCopy(recordArr, filSize);
            return true;
        }
    }

    internal abstract class ChangeResidentExpect : AbstractOperation
    {
        /// <summary>
        /// The expected bytes are the payload of the opposite pass, so an overwrite only happens
        /// where the record still holds the value from before it.
        /// </summary>
        private readonly byte[] m_expected;
        private readonly ushort m_attributeOffset;

        protected ChangeResidentExpect(LogRecord rec, RecoveryPass pass)
            : base(rec, pass)
        {
            if (pass == RecoveryPass.Redo)
            {
                m_expected = rec.GetUndoData();
            }
            else if (pass == RecoveryPass.Undo)
            {
                m_expected = rec.GetRedoData();
            }

            if (m_expected.Length != m_data.Length)
                throw new Exception("length don't match");
            m_attributeOffset = rec.RecordOffset;
        }

        protected virtual void UpdateOffsetInBuffer(PartialArray recordArr)
        {
        }

        public override bool Exec(byte[] clusterData, Ntfs partition, RestartHeader restartHeader)
        {
            // The offset is restored in finally because UpdateOffsetInBuffer may move it on each
            // call. Without the restore, a second Exec would shift it again.
            int orgOffsetInBuffer = m_offsetInBuffer;
            try
            {
                int filSize = (int)partition.Vbr.MftRecordSizeBytes;
                ushort sectorSize = partition.Vbr.SectorSizeBytes;
                var recordArr = this.GetRecordArr(clusterData, partition, restartHeader, RecordType.File);
                if (recordArr == null)
                    return false;
                this.UpdateOffsetInBuffer(recordArr);
                var attrPartialArray = new PartialArray(recordArr, m_attributeOffset);
                MftRecordAttribute.AttibuteType attrType =
                    (MftRecordAttribute.AttibuteType)attrPartialArray.ToUInt32(0);
                if (attrType != MftRecordAttribute.AttibuteType.IndexRoot)
                    throw new Exception("wrong attrType " + attrType);
                this.ValidateLengthAllignedTo8();
                this.ValidateWithinRange(filSize);
                // If the current bytes differ from the expected ones, the record is left alone and
                // false is returned.
                if (recordArr.CompareTo(m_offsetInBuffer, m_expected, 0, m_expected.Length) != 0)
                    return false;
                recordArr.CopyFrom(m_offsetInBuffer, m_data, 0, m_data.Length);
                MftRecord.Fixdown(recordArr, sectorSize);
                return true;
            }
            finally
            {
                m_offsetInBuffer = orgOffsetInBuffer;
            }
        }
    }

    internal class RedoUpdateRootVcn : ChangeResidentExpect
    {
        public RedoUpdateRootVcn(LogRecord rec)
            : base(rec, RecoveryPass.Redo)
        {
            // The payload must be exactly 8 bytes, because UpdateOffsetInBuffer aims at the last 8
            // bytes of an entry.
            if (m_data.Length != 8)
                throw new Exception("Sam says 'length must be 8' != " + m_data.Length);
        }

        protected override void UpdateOffsetInBuffer(PartialArray recordArr)
        {
            // This reads the 16-bit length at entry offset 8 and moves the offset to the last 8
            // bytes of the entry. For example, an entry at 100 with length 40 gives 132.
            m_offsetInBuffer += recordArr.ToUInt16(m_offsetInBuffer + 8) - m_data.Length;
        }
    }

    internal class UpdateIndexFileNameRoot : ChangeResidentExpect
    {
        public UpdateIndexFileNameRoot(LogRecord rec, RecoveryPass pass)
            : base(rec, pass)
        {
            // The payload is written so that it ends at entry offset 80. An 8-byte payload lands
            // at entry offset 72.
            m_offsetInBuffer += 80;
            m_offsetInBuffer -= m_data.Length;
        }
    }

    [Serializable]
    public class UnsupportedJournalRecordException : Exception
    {
        /// <summary>
        /// The message records both operation codes and the pass, so the unsupported combination
        /// can be identified from logs.
        /// </summary>
        internal UnsupportedJournalRecordException(LogOperationTypes redoOp, LogOperationTypes undoOp, RecoveryPass pass) : base(
            $"Unsupported journal record. Redo: {redoOp}, Undo: {undoOp}, Pass: {pass}")
        {
        }

        public UnsupportedJournalRecordException()
        {
        }

        public UnsupportedJournalRecordException(string message)
            : base(message)
        {
        }

        public UnsupportedJournalRecordException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected UnsupportedJournalRecordException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// This fixes the pass to Undo, so subclasses only pass the log record.
    /// </summary>
    internal abstract class AbstractUndoOperation : AbstractOperation
    {
        protected AbstractUndoOperation(LogRecord rec)
            : base(rec, RecoveryPass.Undo)
        {
        }
    }

    /// <summary>
    /// This fixes the pass to Redo, so subclasses only pass the log record.
    /// </summary>
    internal abstract class AbstractRedoOperation : AbstractOperation
    {
        protected AbstractRedoOperation(LogRecord rec)
            : base(rec, RecoveryPass.Redo)
        {
        }
    }
}
