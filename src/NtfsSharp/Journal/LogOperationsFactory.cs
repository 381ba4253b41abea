/*
 * Turns a journal record into the step object that replays it in the redo pass or reverses it in
 * the undo pass. The step is chosen from the record's RedoOp, and for non-resident value updates
 * also from its attribute flags. Both public methods first call ValidateLogRecord. When the
 * constructor enabled checking, it compares the RedoOp and UndoOp pair with a per-pass table and
 * throws before any step is built. The undo table is tighter than the redo one, so one record can
 * pass redo checking and fail undo checking. Kinds needing no work yield null, and kinds with no
 * mapping throw NotImplementedOpException; CreateRedoOperation logs that exception only when its
 * own switch throws it.
 */
using System;
using Ixdavan.Infra.Log;

namespace NtfsSharp.Journal
{
    /// <summary>
    /// Maps a journal record to the step that replays it (redo) or reverses it (undo). A null
    /// result means the record needs no action in that pass.
    /// </summary>
    internal class LogOperationsFactory
    {
        /// <summary>
        /// Static, so every factory instance shares it. CreateRedoOperation writes a warning
        /// through it when its switch finds no step for a RedoOp; nothing else in this class logs.
        /// </summary>
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When false, records are not checked against the supported operation pairs before a step
        /// is built.
        /// </summary>
        private readonly bool m_validateJournalRecords;

        /// <summary>
        /// The flag is stored once and read by both Create methods through ValidateLogRecord, so a
        /// given instance either checks every record it is handed or none of them.
        /// </summary>
        public LogOperationsFactory(bool validateRecords)
        {
            m_validateJournalRecords = validateRecords;
        }

        /// <summary>
        /// The switch keys on RedoOp, not UndoOp: the undo step is the inverse of what the record
        /// did. For example, an AddIndexEntryRoot record yields a DeleteRootIndex undo.
        /// </summary>
        public ILogOperation CreateUndoOperation(LogRecord rec)
        {
            // Checking runs before the switch, so a record can be rejected even though the switch
            // has a step for it. Example: AddIndexEntryAllocation with UndoOp
            // CompensationlogRecord throws UnsupportedJournalRecordException here when checking is
            // on, but with checking off it yields a DeleteIndex step.
            ValidateLogRecord(rec, RecoveryPass.Undo);
            // Apart from UpdateNonResidentValue, each change kind maps either to the step class of
            // its inverse operation, or to the same class the redo pass uses when the op is its
            // own inverse.
            switch (rec.RedoOp)
            {
                // These records change no on-disk structure that undo must reverse, so the caller
                // gets null.
                case LogOperationTypes.Noop:
                case LogOperationTypes.OpenNonResidentAttribute:
                //Marks a compensation log record.
                case LogOperationTypes.CompensationlogRecord:
                case LogOperationTypes.OpenAttributeTableDump:
                case LogOperationTypes.AttributeNamesDump:
                case LogOperationTypes.DirtyPageTableDump:
                case LogOperationTypes.TransactionTableDump:
                case LogOperationTypes.UpdateRecordDataRoot:
                case LogOperationTypes.UpdateRecordDataAllocation:
                    return null;

                case LogOperationTypes.AddIndexEntryRoot:
                    return new DeleteRootIndex(rec, RecoveryPass.Undo);

                case LogOperationTypes.AddIndexEntryAllocation:
                    return new DeleteIndex(rec, RecoveryPass.Undo);

                case LogOperationTypes.CreateAttribute:
                    return new DeleteAttribute(rec, RecoveryPass.Undo);

                // A deallocation is undone by recreating the file record, so this builds
                // CreateFile, the same class the redo pass builds for InitializeFileRecordSegment,
                // now with the Undo pass.
                case LogOperationTypes.DeallocateFileRecordSegment:
                    return new CreateFile(rec, RecoveryPass.Undo);

                case LogOperationTypes.DeleteAttribute:
                    return new CreateAttribute(rec, RecoveryPass.Undo);

                case LogOperationTypes.DeleteIndexEntryAllocation:
                    return new AddIndex(rec, RecoveryPass.Undo);

                // Reuses the class the redo pass builds for AddIndexEntryRoot, but through the
                // constructor that also takes the pass.
                case LogOperationTypes.DeleteIndexEntryRoot:
                    return new RedoAddRootIndex(rec, RecoveryPass.Undo);

                // The mirror of the DeallocateFileRecordSegment case: an initialised file record
                // is undone with DeleteFile, which the redo pass builds for a deallocation.
                case LogOperationTypes.InitializeFileRecordSegment:
                    return new DeleteFile(rec, RecoveryPass.Undo);

                // From here through UpdateMappingPairs each op is its own inverse, so each case
                // builds the same class as CreateRedoOperation, and only the RecoveryPass argument
                // differs.
                case LogOperationTypes.SetIndexEntryVcnAllocation:
                    return new UpdateIndexEntryVcn(rec, RecoveryPass.Undo);

                case LogOperationTypes.SetNewAttributeSizes:
                    return new SetNewAttributeSizes(rec, RecoveryPass.Undo);

                case LogOperationTypes.UpdateFileNameAllocation:
                    return new UpdateIndexFileNameAllocation(rec, RecoveryPass.Undo);

                case LogOperationTypes.UpdateFileNameRoot:
                    return new UpdateIndexFileNameRoot(rec, RecoveryPass.Undo);

                case LogOperationTypes.UpdateMappingPairs:
                    return new UpdateMapping(rec, RecoveryPass.Undo);

                // Index and plain data get different undo classes. A record flagged ActsOnMft is
                // rejected rather than undone as plain data.
                case LogOperationTypes.UpdateNonResidentValue:
                    // Example: flags ActsOnIndex plus ActsOnMft give UndoUpdateIndexValue because
                    // the index test runs first. ActsOnMft alone throws, and neither flag gives
                    // UndoUpdateValue. Both of these classes take only the record, with no pass
                    // argument.
                    if (rec.AttributeFlags.HasFlag(RecordAttributeFlags.ActsOnIndex))
                        return new UndoUpdateIndexValue(rec);
                    // This is a plain Exception, not NotImplementedOpException or
                    // UnsupportedJournalRecordException, so a caller that catches only those types
                    // will not stop it.
                    if (rec.AttributeFlags.HasFlag(RecordAttributeFlags.ActsOnMft))
                        throw new Exception("unexpected flags - are you runing windows XP?!");
                    return new UndoUpdateValue(rec);

                // Setting and clearing bits build the same ForceBits class. The factory hands it
                // only the record and the pass, so the step itself has to tell the two directions
                // apart.
                case LogOperationTypes.SetBitsInNonResidentBitMap:
                case LogOperationTypes.ClearBitsInNonResidentBitMap:
                    return new ForceBits(rec, RecoveryPass.Undo);

                case LogOperationTypes.UpdateResidentValue:
                    return new UpdateResident(rec, RecoveryPass.Undo);
            }

            // Reached for any RedoOp not listed above, including ForgetTransaction,
            // SetIndexEntryVcnRoot, Win10Action37 and the two WriteEnd kinds, which only the redo
            // path handles.
            throw new NotImplementedOpException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);
        }

        /// <summary>
        /// Throws NotImplementedOpException for unlisted operations, and logs it as a warning
        /// before rethrowing. UnsupportedJournalRecordException from validation is not logged here.
        /// </summary>
        public ILogOperation CreateRedoOperation(LogRecord rec)
        {
            // The validation call sits outside the try block. A NotImplementedOpException raised
            // by ValidateRedoLogRecord for an unknown RedoOp therefore leaves this method without
            // the warning the catch below writes.
            ValidateLogRecord(rec, RecoveryPass.Redo);
            try
            {
                // Redo builds the step for the record's own operation, the reverse of
                // CreateUndoOperation. For example, AddIndexEntryAllocation yields AddIndex here
                // and DeleteIndex there.
                switch (rec.RedoOp)
                {
                    case LogOperationTypes.Noop:
                    // ForgetTransaction is ignored in redo, while undo has no case for it and
                    // throws.
                    case LogOperationTypes.ForgetTransaction:
                    case LogOperationTypes.OpenAttributeTableDump:
                    case LogOperationTypes.AttributeNamesDump:
                    case LogOperationTypes.DirtyPageTableDump:
                    case LogOperationTypes.TransactionTableDump:
                    case LogOperationTypes.CompensationlogRecord:
                    case LogOperationTypes.OpenNonResidentAttribute:
                    case LogOperationTypes.UpdateRecordDataRoot:
                    case LogOperationTypes.UpdateRecordDataAllocation:
                        return null;
                    case LogOperationTypes.AddIndexEntryAllocation:
                        return new AddIndex(rec, RecoveryPass.Redo);
                    case LogOperationTypes.AddIndexEntryRoot:
                        // Uses the one-argument constructor. The undo pass builds this same class
                        // with an explicit RecoveryPass.Undo for DeleteIndexEntryRoot records.
                        return new RedoAddRootIndex(rec);
                    case LogOperationTypes.CreateAttribute:
                        return new CreateAttribute(rec, RecoveryPass.Redo);
                    case LogOperationTypes.DeallocateFileRecordSegment:
                        return new DeleteFile(rec, RecoveryPass.Redo);
                    case LogOperationTypes.DeleteAttribute:
                        return new DeleteAttribute(rec, RecoveryPass.Redo);
                    case LogOperationTypes.DeleteIndexEntryAllocation:
                        return new DeleteIndex(rec, RecoveryPass.Redo);
                    case LogOperationTypes.DeleteIndexEntryRoot:
                        return new DeleteRootIndex(rec, RecoveryPass.Redo);
                    case LogOperationTypes.InitializeFileRecordSegment:
                        return new CreateFile(rec, RecoveryPass.Redo);
                    case LogOperationTypes.SetIndexEntryVcnAllocation:
                        return new UpdateIndexEntryVcn(rec, RecoveryPass.Redo);
                    case LogOperationTypes.SetIndexEntryVcnRoot:
                        // Only this pass has a step for the root VCN kind. With checking on,
                        // ValidateUndoLogRecord throws NotImplementedOpException for it, and with
                        // checking off, CreateUndoOperation's fallback throws.
                        return new RedoUpdateRootVcn(rec);
                    case LogOperationTypes.SetNewAttributeSizes:
                        return new SetNewAttributeSizes(rec, RecoveryPass.Redo);
                    case LogOperationTypes.UpdateFileNameAllocation:
                        return new UpdateIndexFileNameAllocation(rec, RecoveryPass.Redo);
                    case LogOperationTypes.UpdateFileNameRoot:
                        return new UpdateIndexFileNameRoot(rec, RecoveryPass.Redo);
                    case LogOperationTypes.UpdateMappingPairs:
                        return new UpdateMapping(rec, RecoveryPass.Redo);
                    // Flag order matters: a record with both ActsOnIndex and ActsOnMft is treated
                    // as an index update and does not throw.
                    case LogOperationTypes.UpdateNonResidentValue:
                        if (rec.AttributeFlags.HasFlag(RecordAttributeFlags.ActsOnIndex))
                            return new RedoUpdateIndexValue(rec);
                        if (rec.AttributeFlags.HasFlag(RecordAttributeFlags.ActsOnMft))
                            throw new Exception("unexpected flags - are you runing windows XP?!");
                        return new RedoUpdateValue(rec);
                    case LogOperationTypes.SetBitsInNonResidentBitMap:
                    case LogOperationTypes.ClearBitsInNonResidentBitMap:
                        return new ForceBits(rec, RecoveryPass.Redo);
                    case LogOperationTypes.UpdateResidentValue:
                        return new UpdateResident(rec, RecoveryPass.Redo);
                    // These three kinds, like SetIndexEntryVcnRoot, use step classes whose
                    // constructors take only the record.
                    case LogOperationTypes.Win10Action37:
                        return new RedoAction37(rec);
                    case LogOperationTypes.WriteEndofFileRecordSegment:
                        return new RedoWriteEndOfFileRecordSegment(rec);
                    case LogOperationTypes.WriteEndOfIndexBuffer:
                        return new RedoWriteIndex(rec);
                }

                // Every RedoOp accepted by ValidateRedoLogRecord has a case above. With checking
                // on, an unlisted kind is therefore stopped earlier, so this throw is reached only
                // with checking off. Because it is inside the try, it gets logged.
                throw new NotImplementedOpException(rec.RedoOp, rec.UndoOp, RecoveryPass.Redo);
            }
            catch (NotImplementedOpException e)
            {
                // Only NotImplementedOpException is caught. The plain Exception from the flag
                // test, and anything thrown by a step constructor, pass through unlogged. The bare
                // throw keeps the original stack trace.
                s_logger.Warn(e);
                throw;
            }
        }

        /// <summary>
        /// A no-op unless validation was enabled in the constructor. Any pass other than Redo or
        /// Undo is also accepted without checks.
        /// </summary>
        private void ValidateLogRecord(LogRecord rec, RecoveryPass pass)
        {
            // With checking off, the Create methods rely on their switches alone. Unknown kinds
            // still throw there, but a mismatched RedoOp and UndoOp pair is accepted and the step
            // is built from the RedoOp.
            if (!m_validateJournalRecords)
                return;

            // Both Create methods pass a literal Redo or Undo, so when checking is on, one of
            // these two branches always runs for them.
            if (pass == RecoveryPass.Redo)
            {
                ValidateRedoLogRecord(rec);
            }
            else if (pass == RecoveryPass.Undo)
            {
                ValidateUndoLogRecord(rec);
            }
        }

        /// <summary>
        /// Accepts a RedoOp only when its UndoOp is a known counterpart. CompensationlogRecord is
        /// allowed as the undo side for most kinds. An unknown RedoOp throws
        /// NotImplementedOpException, while a known RedoOp with a bad partner throws
        /// UnsupportedJournalRecordException.
        /// </summary>
        private static void ValidateRedoLogRecord(LogRecord rec)
        {
            // Each case either accepts the record outright or compares UndoOp with a short list of
            // allowed values, and a break means the record passes. A RedoOp added here also needs
            // a case in CreateRedoOperation, or it passes checking and then hits that method's
            // fallback throw.
            switch (rec.RedoOp)
            {
                // Bookkeeping kinds that build no step pass with any UndoOp.
                case LogOperationTypes.Noop:
                case LogOperationTypes.ForgetTransaction:
                case LogOperationTypes.OpenAttributeTableDump:
                case LogOperationTypes.AttributeNamesDump:
                case LogOperationTypes.DirtyPageTableDump:
                case LogOperationTypes.TransactionTableDump:
                    break;
                // A compensation record is accepted whatever its UndoOp.
                case LogOperationTypes.CompensationlogRecord:
                    break;
                case LogOperationTypes.AddIndexEntryAllocation:
                    // Example: UndoOp DeleteIndexEntryAllocation or CompensationlogRecord passes.
                    // UndoOp AddIndexEntryAllocation falls to default and throws with both ops and
                    // the Redo pass.
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.DeleteIndexEntryAllocation:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // Unlike the allocation variant, a compensation undo is not accepted for the root
                // variant.
                case LogOperationTypes.AddIndexEntryRoot:
                    if (rec.UndoOp != LogOperationTypes.DeleteIndexEntryRoot)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Redo);

                    break;
                // Setting and clearing bits must name each other, so a
                // ClearBitsInNonResidentBitMap record whose UndoOp is also
                // ClearBitsInNonResidentBitMap is rejected.
                case LogOperationTypes.ClearBitsInNonResidentBitMap:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.SetBitsInNonResidentBitMap:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.CreateAttribute:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.DeleteAttribute:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // Deallocation and initialisation of a file record must name each other, which
                // matches the CreateFile and DeleteFile pairing in the two Create methods.
                case LogOperationTypes.DeallocateFileRecordSegment:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.CompensationlogRecord:
                        case LogOperationTypes.InitializeFileRecordSegment:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.DeleteAttribute:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.CreateAttribute:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.DeleteIndexEntryAllocation:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.AddIndexEntryAllocation:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.DeleteIndexEntryRoot:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.AddIndexEntryRoot:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.InitializeFileRecordSegment:
                    switch (rec.UndoOp)
                    {
                        // Besides the inverse and compensation, Noop is accepted as the undo side.
                        // Undo checking keeps Noop and the inverse but drops compensation.
                        case LogOperationTypes.Noop:
                        case LogOperationTypes.CompensationlogRecord:
                        case LogOperationTypes.DeallocateFileRecordSegment:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // These kinds are accepted with any UndoOp.
                case LogOperationTypes.OpenNonResidentAttribute:
                    break;
                case LogOperationTypes.SetBitsInNonResidentBitMap:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.ClearBitsInNonResidentBitMap:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // Except for the root VCN kind and the UpdateRecordData pair, the kinds from here
                // through UpdateMappingPairs must pair with themselves or with compensation. These
                // are the self-inverse cases of CreateUndoOperation.
                case LogOperationTypes.SetIndexEntryVcnAllocation:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.SetIndexEntryVcnAllocation:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // Only a record that pairs this op with itself is accepted; compensation is
                // rejected.
                case LogOperationTypes.SetIndexEntryVcnRoot:
                    if (rec.UndoOp != LogOperationTypes.SetIndexEntryVcnRoot)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Redo);

                    break;
                case LogOperationTypes.SetNewAttributeSizes:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.SetNewAttributeSizes:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.UpdateFileNameAllocation:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.UpdateFileNameAllocation:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                case LogOperationTypes.UpdateFileNameRoot:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.UpdateFileNameRoot:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // Both UpdateRecordData kinds pass with any UndoOp, and both Create methods return
                // null for them.
                case LogOperationTypes.UpdateRecordDataRoot:
                case LogOperationTypes.UpdateRecordDataAllocation:
                    break;
                case LogOperationTypes.UpdateMappingPairs:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.UpdateMappingPairs:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                // The UndoOp is not checked; the factory picks the step from the attribute flags
                // instead.
                case LogOperationTypes.UpdateNonResidentValue:
                    break;
                // Must pair with itself or with compensation; undo checking keeps only the self
                // pairing.
                case LogOperationTypes.UpdateResidentValue:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.UpdateResidentValue:
                        case LogOperationTypes.CompensationlogRecord:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp,
                                rec.UndoOp, RecoveryPass.Redo);
                    }

                    break;
                // Must pair with Noop. There is no undo for this op: CreateUndoOperation has no
                // case for it.
                case LogOperationTypes.Win10Action37:
                    if (rec.UndoOp != LogOperationTypes.Noop)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Redo);
                    break;
                // Must pair with itself. Unlike WriteEndOfIndexBuffer below, neither Noop nor
                // compensation is accepted.
                case LogOperationTypes.WriteEndofFileRecordSegment:
                    if (rec.UndoOp != LogOperationTypes.WriteEndofFileRecordSegment)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                            RecoveryPass.Redo);
                    break;
                // Three partners pass: Noop, compensation, and the op itself.
                case LogOperationTypes.WriteEndOfIndexBuffer:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.Noop:
                        case LogOperationTypes.CompensationlogRecord:
                        case LogOperationTypes.WriteEndOfIndexBuffer:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Redo);
                    }

                    break;
                default:
                    // Thrown for any RedoOp without a case above, before CreateRedoOperation's
                    // switch runs.
                    throw new NotImplementedOpException(rec.RedoOp, rec.UndoOp, RecoveryPass.Redo);
            }
        }

        /// <summary>
        /// Stricter than redo validation: compensation is not accepted as the partner of a change
        /// op, and each change op must pair with exactly one inverse. Kinds absent here, such as
        /// ForgetTransaction, throw NotImplementedOpException.
        /// </summary>
        private static void ValidateUndoLogRecord(LogRecord rec)
        {
            // AttributeNamesDump, CompensationlogRecord, DirtyPageTableDump, Noop,
            // OpenAttributeTableDump, TransactionTableDump, the UpdateRecordData pair and
            // UpdateNonResidentValue pass with any UndoOp. Every other case compares UndoOp with
            // fixed values.
            switch (rec.RedoOp)
            {
                // Example: AddIndexEntryAllocation with UndoOp CompensationlogRecord passes redo
                // checking but throws here, so a record the redo pass replayed can still fail when
                // undone.
                case LogOperationTypes.AddIndexEntryAllocation:
                    if (rec.UndoOp != LogOperationTypes.DeleteIndexEntryAllocation)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.AddIndexEntryRoot:
                    if (rec.UndoOp != LogOperationTypes.DeleteIndexEntryRoot)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.AttributeNamesDump:
                    break;
                case LogOperationTypes.CreateAttribute:
                    if (rec.UndoOp != LogOperationTypes.DeleteAttribute)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.ClearBitsInNonResidentBitMap:
                    if (rec.UndoOp != LogOperationTypes.SetBitsInNonResidentBitMap)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                // A record whose RedoOp is compensation passes here, and CreateUndoOperation then
                // returns null for it.
                case LogOperationTypes.CompensationlogRecord:
                    break;
                // Deallocation must name initialisation exactly; the compensation partner that
                // redo checking accepts fails here.
                case LogOperationTypes.DeallocateFileRecordSegment:
                    if (rec.UndoOp != LogOperationTypes.InitializeFileRecordSegment)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.DeleteAttribute:
                    if (rec.UndoOp != LogOperationTypes.CreateAttribute)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.DeleteIndexEntryAllocation:
                    if (rec.UndoOp != LogOperationTypes.AddIndexEntryAllocation)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.DirtyPageTableDump:
                    break;
                // Noop is allowed as the undo of a file record initialisation, besides its
                // inverse.
                case LogOperationTypes.InitializeFileRecordSegment:
                    switch (rec.UndoOp)
                    {
                        case LogOperationTypes.Noop:
                        case LogOperationTypes.DeallocateFileRecordSegment:
                            break;
                        default:
                            throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp,
                                RecoveryPass.Undo);
                    }

                    break;
                case LogOperationTypes.Noop:
                    break;
                case LogOperationTypes.OpenAttributeTableDump:
                    break;
                // Redo checking accepts any UndoOp for this kind, but undo checking requires Noop.
                // In both passes the Create methods return null for it.
                case LogOperationTypes.OpenNonResidentAttribute:
                    if (rec.UndoOp != LogOperationTypes.Noop)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.SetBitsInNonResidentBitMap:
                    if (rec.UndoOp != LogOperationTypes.ClearBitsInNonResidentBitMap)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                // The self-inverse kinds from here on, apart from the UpdateRecordData pair and
                // UpdateNonResidentValue, must name themselves as UndoOp. A compensation partner
                // fails, unlike in redo checking.
                case LogOperationTypes.SetIndexEntryVcnAllocation:
                    if (rec.UndoOp != LogOperationTypes.SetIndexEntryVcnAllocation)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.SetNewAttributeSizes:
                    if (rec.UndoOp != LogOperationTypes.SetNewAttributeSizes)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.TransactionTableDump:
                    break;
                case LogOperationTypes.UpdateFileNameAllocation:
                    if (rec.UndoOp != LogOperationTypes.UpdateFileNameAllocation)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.UpdateFileNameRoot:
                    if (rec.UndoOp != LogOperationTypes.UpdateFileNameRoot)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                case LogOperationTypes.UpdateRecordDataRoot:
                case LogOperationTypes.UpdateRecordDataAllocation:
                    break;
                case LogOperationTypes.UpdateMappingPairs:
                    if (rec.UndoOp != LogOperationTypes.UpdateMappingPairs)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                // Passes with any UndoOp, so the attribute-flag test in CreateUndoOperation is the
                // only check this kind receives.
                case LogOperationTypes.UpdateNonResidentValue:
                    break;
                case LogOperationTypes.UpdateResidentValue:
                    if (rec.UndoOp != LogOperationTypes.UpdateResidentValue)
                        throw new UnsupportedJournalRecordException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);

                    break;
                // Every kind accepted above also has a case in CreateUndoOperation's switch. So
                // with checking on, that method's fallback throw is never reached, and this throw
                // fires in its place for unlisted kinds.
                default:
                    throw new NotImplementedOpException(rec.RedoOp, rec.UndoOp, RecoveryPass.Undo);
            }
        }
    }
}
