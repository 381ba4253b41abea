namespace NtfsSharp.MFT.Interfaces
{
    /// <summary>
    /// A file-system walk that counts what it has read.
    /// </summary>
    internal interface ISummableFileSystemParser
    {
        int IteratedRecordCount { get; }

        int ValidEntriesCount { get; }
    }
}
