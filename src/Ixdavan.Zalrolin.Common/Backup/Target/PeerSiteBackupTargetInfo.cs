using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Common.Backup.Target
{
    /// <summary>
    /// A backup repository of a peer site, kept here under the owners of that site.
    /// </summary>
    [DataContract, Serializable]
    public class PeerSiteBackupTargetInfo : BackupTargetInfo
    {
        [DataMember]
        public OwnersIdentifier OwningPeerSiteIdentifier { get; set; }
    }
}
