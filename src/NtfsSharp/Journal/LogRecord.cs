/*
 * Holds one log record parsed from the log pages. Init reads the fixed header, allocates the
 * client data buffer and copies the part that fits on the current page; FillData then appends the
 * rest from following pages until the buffer is full. Only at that point does
 * FinilaizeConstruction decode the redo and undo operation header, so RedoOp, UndoOp, the offsets,
 * lengths, TargetLcn and attribute fields keep default values until IsComplete is true.
 * GetRedoData and GetUndoData then cut their byte ranges out of the completed buffer.
 */
using System;
using System.Diagnostics;
using CommonFsSharp;

namespace NtfsSharp.Journal
{
    [DebuggerDisplay("Redo: {RedoOp} Undo: {UndoOp}")]
    public class LogRecord
    {
        private enum RecordType { General = 1, Checkpoint = 2 }

        /// <summary>
        /// Fields in a log record.  These cannot be read directly from an LFS
        /// client.
        /// </summary>
        /// <summary>
        /// this_lsn and client_data_length are needed to backlink the
        /// data buffer.
        /// </summary>
        public  Lsn       Lsn;
        /// <summary>
        /// Read from the single byte at RECORD_TYPE_OFFSET; IsCheckpoint compares it with
        /// Checkpoint.
        /// </summary>
        private LogRecord.RecordType      m_type;
        private byte[]    m_data;
        /// <summary>
        /// Counts the bytes of m_data filled so far. FillData advances it, and IsComplete compares
        /// it with m_data.Length.
        /// </summary>
        private int       m_curDataLength;

        /// <summary>
        /// The following are just saved away.
        /// </summary>
        private ushort m_redoLength;
        private int m_redoOffset;
        private ushort m_undoLength;
        private int m_undoOffset;

        /// <summary>
        /// The following only appear in update records.  They are noted here
        /// /up for reference.
        /// </summary>
        private int m_clientDataLength;
        private ushort m_lcnsToFollow;
        private Lsn m_previousLsn;
        private Lsn m_clientUndoLsn;
        private ushort m_transactionId;
        public LogOperationTypes RedoOp{get; private set;}
        public LogOperationTypes UndoOp{get; private set;}
        public ushort TransactionID { get { return m_transactionId; } }

#region Log Record Field Constants
        public const int DATA_START_OFFSET = 0x30;
        /// <summary>
        /// Value given to TargetLcn when the record carries no LCN, which is also the case in which
        /// FixOffset adjusts offsets.
        /// </summary>
        private const ulong INVALID_LCN = 0xffff_ffff_ffff_ffff;

        private const int CLIENT_DATA_LENGTH_OFFSET = 0x18;
        private const int RECORD_TYPE_OFFSET        = 0x20;
        private const int LOG_RECORD_FLAGS_OFFSET   = 0x28;
        private const int THIS_LSN_OFFSET           = 0x00;
        private const int PREVIOUS_LSN_OFFSET       = 0x08;
        private const int CLIENT_UNDO_LSN_OFFSET    = 0x10;

        /// <summary>
        /// These offsets count from the record start, but FinilaizeConstruction reads them from
        /// m_data, which holds only the bytes after DATA_START_OFFSET, so REDO_OP_TYPE_OFFSET lands
        /// on m_data[0].
        /// </summary>
        private const int REDO_OP_TYPE_OFFSET   = 0x30;
        private const int UNDO_OP_TYPE_OFFSET   = 0x32;
        private const int REDO_OFFSET_OFFSET    = 0x34;
        private const int REDO_LENGTH_OFFSET    = 0x36;
        private const int UNDO_OFFSET_OFFSET    = 0x38;
        private const int UNDO_LENGTH_OFFSET    = 0x3A;
        private const int TRANSACTION_ID_OFFSET = 0x24;
#endregion

        /// <summary>
        /// The following are just saved away.
        /// </summary>
        public Lsn PreviousLsn { get { return m_previousLsn; } }
        public Lsn ClientUndoLsn { get { return m_clientUndoLsn; } }
        public ushort LcnsToFollow { get { return m_lcnsToFollow; } }
        public int ClientDataLength { get { return m_clientDataLength; } }
        public ushort RedoLength { get { return m_redoLength; } }
        public int RedoOffset { get { return m_redoOffset; } }
        public ushort UndoLength { get { return m_undoLength; } }
        public int UndoOffset { get { return m_undoOffset; } }
        public ulong TargetLcn { get; private set; }
        private ushort m_targetAttribute;

        public ushort AttributeOffset { get; private set; }
        public ushort RecordOffset { get; private set; }

        public ushort ClusterIndex { get; private set; }

        public bool IsCheckpoint { get { return m_type == RecordType.Checkpoint; } }

        public bool IsComplete { get { return m_curDataLength == m_data.Length; } }
        public RecordFlags LogRecordFlags { get; private set; }
        public RecordAttributeFlags AttributeFlags { get; private set; }



        /// <summary>
        /// Returns the bytes consumed from data: DATA_START_OFFSET plus what was copied. For
        /// example, a 0x100-byte slice with clientDataLength 0x200 leaves 0xD0 bytes available,
        /// copies those, requires ContOnNextPage and returns 0x100; the remaining 0x130 bytes must
        /// arrive through FillData.
        /// </summary>
        internal int Init(PartialArray data, RestartHeader restartHeader)
        {
            // LSNs are built through the restart header so they split into sequence number and
            // offset using the log's bit widths.
            this.Lsn               = restartHeader.GenLsn(data.ToUInt64(THIS_LSN_OFFSET));
            m_previousLsn          = restartHeader.GenLsn(data.ToUInt64(PREVIOUS_LSN_OFFSET));
            m_clientUndoLsn        = restartHeader.GenLsn(data.ToUInt64(CLIENT_UNDO_LSN_OFFSET));
            int clientDataLength   = (int)data.ToUInt32(CLIENT_DATA_LENGTH_OFFSET);
            m_clientDataLength     = clientDataLength;
            m_transactionId        = data.ToUInt16(TRANSACTION_ID_OFFSET);

            m_type                 = (RecordType)      data.ToByte(RECORD_TYPE_OFFSET);
            LogRecordFlags           = (RecordFlags)     data.ToUInt16(LOG_RECORD_FLAGS_OFFSET);

            var cont = ((LogRecordFlags & RecordFlags.ContOnNextPage) != 0);
            
            m_data = new byte[clientDataLength];

            var copySize = clientDataLength;
            var dataAvailable = data.Length - DATA_START_OFFSET;
            // The continuation flag must agree with whether the data overflows this slice, and a
            // mismatch in either direction throws.
            if (copySize > dataAvailable)
            {
                copySize = dataAvailable;
                if (!cont) throw new Exception("data should not continue on next page");
            }
            else
            {
                if (cont) throw new Exception("data should continue on next page");
            }
            if (FillData(new PartialArray(data, DATA_START_OFFSET, copySize)) != copySize) throw new Exception("didn't copy everything");

            return DATA_START_OFFSET + copySize;
        }


        /// <summary>
        /// It turns out that in some cases data.LengthInBytes (ie, data+0) is
        /// not included in the OFFSET, even though the LENGTH is (see
        /// UpdateMappingPairs for info...).
        /// </summary>
        /// <returns></returns>
        private int FixOffset(int offset) {
            // For example, with no LCN following, a stored redo offset of 0x28 becomes 0x20.
            if (TargetLcn == INVALID_LCN)
                offset -= 8;
            return offset;
        }


        public byte[] GetRedoData()
        {
            return GetData(m_redoOffset, m_redoLength);
        }
        public byte[] GetUndoData()
        {
            return GetData(m_undoOffset, m_undoLength);
        }

        /// <summary>
        /// Returns a new array of the requested length. When offset plus length runs past m_data,
        /// the result is all zeros rather than a partial copy, and a zero length gives an empty
        /// array.
        /// </summary>
        private byte[] GetData(int offset, ushort length)
        {
            var ret = new byte[length];

            if (offset + length > m_data.Length)
                Array.Clear(ret, 0, ret.Length);
            else if (length > 0)
                Array.Copy(m_data, offset, ret, 0, ret.Length);

            return ret;
        }

        /// <summary>
        /// Copies at most the bytes still missing and returns that count, so the caller knows how
        /// much of the page it used. For example, with 0x130 bytes missing, a 0x1000-byte page
        /// supplies only 0x130. Reaching the full length triggers the operation-header decoding.
        /// </summary>
        public int FillData(PartialArray data)
        {
            int diff = m_data.Length - m_curDataLength;
            if (diff > data.Length) diff = data.Length;

            data.CopyTo(0, m_data, m_curDataLength, diff);
            m_curDataLength += diff;
            if (m_curDataLength == m_data.Length) FinilaizeConstruction();
            return diff;
        }
        private void FinilaizeConstruction()
        {
            // Shifting the view back by DATA_START_OFFSET lets the record-relative constants and
            // literal offsets index m_data directly; for example, 0x50 reads m_data[0x20].
            var data = new PartialArray(m_data, -DATA_START_OFFSET);
            RedoOp             = (LogOperationTypes)data.ToUInt16(REDO_OP_TYPE_OFFSET);
            UndoOp             = (LogOperationTypes)data.ToUInt16(UNDO_OP_TYPE_OFFSET);
            m_redoOffset       = data.ToUInt16(REDO_OFFSET_OFFSET);
            m_redoLength       = data.ToUInt16(REDO_LENGTH_OFFSET);
            m_undoOffset       = data.ToUInt16(UNDO_OFFSET_OFFSET);
            m_undoLength       = data.ToUInt16(UNDO_LENGTH_OFFSET);
            m_targetAttribute  = data.ToUInt16(0x3C);
            m_lcnsToFollow     = data.ToUInt16(0x3E);
            // At most one LCN is accepted. With exactly one, TargetLcn comes from 0x50; otherwise
            // it is INVALID_LCN.
            if (m_lcnsToFollow > 1)
                throw new Exception("unexpected number of lcns to follow... " + m_lcnsToFollow);
            if (m_lcnsToFollow == 1)
                TargetLcn      = data.ToUInt64(0x50);
            else
                TargetLcn      = INVALID_LCN;


            // Must come after the TargetLcn assignment, because FixOffset tests it.
            m_redoOffset       = FixOffset(m_redoOffset);
            m_undoOffset       = FixOffset(m_undoOffset);
            RecordOffset       = data.ToUInt16(0x40);
            AttributeOffset    = data.ToUInt16(0x42);
            ClusterIndex       = data.ToUInt16(0x44);
            AttributeFlags = (RecordAttributeFlags)data.ToUInt16(0x46);
            // Flags that claim both an index target and an MFT target are rejected.
            if ((AttributeFlags & RecordAttributeFlags.ActsOnIndex) != 0 && (AttributeFlags & RecordAttributeFlags.ActsOnMft) != 0)
                throw new Exception("invalid attribute flags " + AttributeFlags);
        }

        public string GetVerboseString()
        {
            return string.Format("LSN={0}, redoOp={1}, undoOp={2}", Lsn, RedoOp, UndoOp);
        }
    }
}
