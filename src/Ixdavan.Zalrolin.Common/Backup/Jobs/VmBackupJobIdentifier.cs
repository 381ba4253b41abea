using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Names the backup of one VM within a VPG backup job.
    /// </summary>
    [DataContract, Serializable]
    public class VmBackupJobIdentifier : StringIdentifier
    {
        public VmBackupJobIdentifier(string id) : base(id)
        {
        }
    }
}
