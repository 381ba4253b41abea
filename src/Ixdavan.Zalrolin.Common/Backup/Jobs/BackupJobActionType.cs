using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// What started a backup job.
    /// </summary>
    [DataContract]
    public enum BackupJobActionType
    {
        [EnumMember] Scheduled,
        [EnumMember] Manual
    }
}
