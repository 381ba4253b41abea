using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// The stored settings of a VPG on this site.
    /// </summary>
    [DataContract, Serializable]
    public class ProtectionGroupSettings
    {
        [DataMember]
        public ProtectionGroupIdentifier Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public OwnersIdentifier OwnersIdentifier { get; set; }

        /// <summary>
        /// True when this site is the VPG's recovery site.
        /// </summary>
        [DataMember]
        public bool IsRecoverySite { get; set; }

        /// <summary>
        /// The repository the VPG keeps its long-term retention backups in; null without backup.
        /// </summary>
        [DataMember]
        public RepositoryIdentifier BackupRepositoryIdentifier { get; set; }

        public bool HasBackupSettings()
        {
            return BackupRepositoryIdentifier != null;
        }
    }
}
