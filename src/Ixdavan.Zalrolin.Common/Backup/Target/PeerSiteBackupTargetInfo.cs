using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Target
{
    /// <summary>
    /// A backup repository of a peer site.
    /// </summary>
    [DataContract]
    public class PeerSiteBackupTargetInfo
    {
    }
}
