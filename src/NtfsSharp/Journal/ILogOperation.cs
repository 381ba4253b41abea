namespace NtfsSharp.Journal
{
    /// <summary>
    /// Reperesents a log operation such as 
    /// InitializeFileRecordSegement, DeallocateFileRecordSegment etc..
    /// </summary>
    internal interface ILogOperation
    {
        ulong TargetLcn { get; }

        /// <summary>
        /// Applies this operation to clusterData and reports whether it was applied.
        /// </summary>
        bool ExecLogOperation(byte[] clusterData, Ntfs partition, RestartHeader restartHeader);
    }
}
