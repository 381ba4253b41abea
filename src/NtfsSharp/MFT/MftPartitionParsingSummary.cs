namespace NtfsSharp.MFT
{
    /// <summary>
    /// Counts of a walk over a volume's MFT.
    /// </summary>
    public class MftPartitionParsingSummary
    {
        public MftPartitionParsingSummary(string partitionName, int iteratedRecordCount, int validEntriesCount)
        {
            PartitionName = partitionName;
            IteratedRecordCount = iteratedRecordCount;
            ValidEntriesCount = validEntriesCount;
        }

        public string PartitionName { get; }

        /// <summary>
        /// In-use base records read, including the failed and the skipped ones.
        /// </summary>
        public int IteratedRecordCount { get; }

        /// <summary>
        /// Entries handed out, one per name.
        /// </summary>
        public int ValidEntriesCount { get; }

        public override string ToString()
        {
            return $"Partition={PartitionName} IteratedRecords={IteratedRecordCount} ValidEntries={ValidEntriesCount}";
        }
    }
}
