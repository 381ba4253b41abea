namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    public static class VpgBackupJobStatusTypeExtensions
    {
        /// <summary>
        /// True for every status a job ends in, whether or not it wrote data.
        /// </summary>
        public static bool IsBackupFinishStatus(this VpgBackupJobStatusType status)
        {
            return status != VpgBackupJobStatusType.Started;
        }
    }
}
