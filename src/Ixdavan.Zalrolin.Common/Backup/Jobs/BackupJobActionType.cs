using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// What a backup job is asked to do.
    /// </summary>
    [DataContract]
    public enum BackupJobActionType
    {
    }
}
