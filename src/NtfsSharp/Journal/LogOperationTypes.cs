/*
 * Numeric codes for log operations, with one member for each value from 0x00 through 0x25 and no
 * gaps. Because the enum has no [Flags], each code names exactly one operation and codes are not
 * combined as bits.
 */
namespace NtfsSharp.Journal
{
    public enum LogOperationTypes
    {
        Noop                        = 0x00,
        CompensationlogRecord       = 0x01,
        InitializeFileRecordSegment = 0x02,
        DeallocateFileRecordSegment = 0x03,
        WriteEndofFileRecordSegment = 0x04,
        CreateAttribute             = 0x05,
        DeleteAttribute             = 0x06,
        UpdateResidentValue         = 0x07,
        UpdateNonResidentValue      = 0x08,
        UpdateMappingPairs          = 0x09,
        DeleteDirtyClusters         = 0x0A,
        SetNewAttributeSizes        = 0x0B,
        AddIndexEntryRoot           = 0x0C,
        DeleteIndexEntryRoot        = 0x0D,
        AddIndexEntryAllocation     = 0x0E,
        DeleteIndexEntryAllocation  = 0x0F,
        WriteEndOfIndexBuffer       = 0x10,
        SetIndexEntryVcnRoot        = 0x11,
        SetIndexEntryVcnAllocation  = 0x12,
        UpdateFileNameRoot          = 0x13,
        UpdateFileNameAllocation    = 0x14,
        SetBitsInNonResidentBitMap  = 0x15,
        ClearBitsInNonResidentBitMap = 0x16,
        HotFix                      = 0x17,
        EndTopLevelAction           = 0x18,
        PrepareTransaction          = 0x19,
        CommitTransaction           = 0x1A,
        ForgetTransaction           = 0x1B,
        OpenNonResidentAttribute    = 0x1C,
        OpenAttributeTableDump      = 0x1D,
        AttributeNamesDump          = 0x1E,
        DirtyPageTableDump          = 0x1F,
        TransactionTableDump        = 0x20,
        UpdateRecordDataRoot        = 0x21,
        UpdateRecordDataAllocation  = 0x22,
        /// <summary>
        /// These three names carry their own value in decimal: 0x23 is 35, 0x24 is 36 and 0x25 is
        /// 37.
        /// </summary>
        Win10Action35               = 0x23,
        Win10Action36               = 0x24,
        Win10Action37               = 0x25,
        /// <summary>
        /// It has no explicit value, so the compiler gives it one more than the member before it,
        /// 0x26 (38). Every code from 0 up to, but not including, this value names a listed
        /// operation, so it can serve as an upper bound or a count.
        /// </summary>
        LastAction,
    }
}
