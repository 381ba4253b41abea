using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Status of a VPG backup job. The catalog names a finished job that wrote its data Successful
    /// and one that wrote part of it PartiallySuccessful; these are the same values as Completed and
    /// CompletedWithErrors that the job controller uses.
    /// </summary>
    [DataContract]
    public enum VpgBackupJobStatusType
    {
        [EnumMember] Started,
        [EnumMember] Completed,
        [EnumMember] CompletedWithErrors,
        [EnumMember] Failed,
        [EnumMember] Aborted,
        Successful = Completed,
        PartiallySuccessful = CompletedWithErrors
    }
}
