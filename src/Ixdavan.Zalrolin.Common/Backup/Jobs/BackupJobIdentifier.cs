using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Identifies a backup job.
    /// </summary>
    [DataContract, Serializable]
    public class BackupJobIdentifier : StringIdentifier
    {
        public BackupJobIdentifier(string id) : base(id)
        {
        }
    }
}
