/*
 * Packages the partition's name and the walk's two counters, as they stand at the call, into a
 * summary.
 */
namespace NtfsSharp.MFT
{
    internal partial class NtfsFileSystemIterator
    {
        public MftPartitionParsingSummary GetSummary()
        {
            return new MftPartitionParsingSummary(m_mftRecordIterator.Partition.Name, IteratedRecordCount, ValidEntriesCount);
        }
    }
}
