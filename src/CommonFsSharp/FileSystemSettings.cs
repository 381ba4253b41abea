using System;

namespace CommonFsSharp
{
    /// <summary>
    /// Settings that every file system reader takes.
    /// </summary>
    [Serializable]
    public class FileSystemSettings
    {
        public static FileSystemSettings Default { get; } = new FileSystemSettings();

        /// <summary>
        /// Open the file system as it is on disk, without replaying its journal.
        /// </summary>
        public bool DisableJournalProcessing { get; set; }
    }
}
