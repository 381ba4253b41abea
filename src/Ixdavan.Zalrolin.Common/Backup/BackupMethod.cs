using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup
{
    /// <summary>
    /// How a backup writes its data: Bootstrap starts a new chain on the target.
    /// </summary>
    [DataContract]
    public enum BackupMethod
    {
        [EnumMember] FullBackup,
        [EnumMember] IncrementalBackup,
        [EnumMember] Bootstrap
    }
}
