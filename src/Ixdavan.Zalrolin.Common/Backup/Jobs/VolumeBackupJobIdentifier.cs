using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Names the backup of one volume within a VM backup job.
    /// </summary>
    [DataContract, Serializable]
    public class VolumeBackupJobIdentifier : StringIdentifier
    {
        public VolumeBackupJobIdentifier(string id) : base(id)
        {
        }
    }
}
