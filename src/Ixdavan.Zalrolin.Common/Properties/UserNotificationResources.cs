namespace Ixdavan.Zalrolin.Common.Properties
{
    /// <summary>
    /// Texts shown to the user in events and errors.
    /// </summary>
    public static class UserNotificationResources
    {
        /// <summary>
        /// {0} status, {1} duration, {2} size, {3} size unit.
        /// </summary>
        public static string BackupJobEventDesc => "Backup {0}. Duration: {1}. Size: {2:0.##} {3}.";

        public static string BackupJobErrorTypeCommunication => "Communication error.";

        public static string BackupJobErrorTypeFileIo => "File I/O error.";

        public static string BackupJobErrorTypeAborted => "The backup job was aborted.";

        public static string BackupJobErrorTypeGeneral => "General error.";

        /// <summary>
        /// {0} VPG name.
        /// </summary>
        public static string BackupJobErrorTypeVpgInFirstSync => "VPG {0} is in its initial sync.";

        /// <summary>
        /// {0} VPG name.
        /// </summary>
        public static string BackupJobErrorTypeVpgUsedByFlr => "VPG {0} is used by a file-level restore.";

        public static string BackupJobErrorTypeUnknownDef => "Unknown error type:";

        public static string CannotModifyRepositoryWithActiveBackupJobs => "The repository cannot be changed while backup jobs to it are running.";
    }
}
