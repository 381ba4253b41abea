/*
 * Status of one volume's backup within a VM backup job.
 */
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    [DataContract]
    public enum VolumeBackupJobStatusType
    {
        [EnumMember] Started,
        [EnumMember] Completed,
        [EnumMember] Failed
    }
}
