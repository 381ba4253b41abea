using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Error of a volume or VM backup. Ordered by weight: a job reports the highest error of its
    /// parts.
    /// </summary>
    [DataContract]
    public enum BackupJobErrorType
    {
        [EnumMember] NoError,
        [EnumMember] JobAbortedError,
        [EnumMember] GeneralSyncVpgError,
        [EnumMember] ErrorTypeUsedByFlrProcedure,
        [EnumMember] CommunicationError,
        [EnumMember] FileIoError,
        [EnumMember] GeneralError
    }
}
