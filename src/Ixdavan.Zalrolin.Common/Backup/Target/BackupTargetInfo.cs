using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Backup.Target
{
    /// <summary>
    /// A backup repository of the local site.
    /// </summary>
    [DataContract, Serializable]
    [KnownType(typeof(PeerSiteBackupTargetInfo))]
    public class BackupTargetInfo
    {
        [DataMember]
        public RepositoryIdentifier ID { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Where the repository keeps its data.
        /// </summary>
        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public bool IsDefaultRepository { get; set; }

        public override string ToString()
        {
            return $"repository {ID} ({DisplayName})";
        }
    }
}
