using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// Names one VPG backup job.
    /// </summary>
    [DataContract, Serializable]
    public class BackupJobIdentifier : StringIdentifier
    {
        public BackupJobIdentifier(string id) : base(id)
        {
        }
    }
}
