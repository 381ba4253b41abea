/*
 * Describes one VM backup as an immutable data contract. The constructor fills the six properties,
 * and no code in the class changes them afterwards. The DataMember attributes let the data
 * contract serializer rebuild the properties through their private setters.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// One backup of a VM: the job, its checkpoint time and where it is kept.
    /// </summary>
    [DataContract, Serializable]
    public class LtrVmBackupInfo
    {
        /// <summary>
        /// Every argument is stored as given. No argument is checked, so nulls pass straight
        /// through to the properties.
        /// </summary>
        public LtrVmBackupInfo(BackupJobIdentifier backupJobIdentifier, DateTime checkpointTime, LtrVmIdentifier ltrVmIdentifier,
            RepositoryIdentifier repositoryIdentifier, VMIdentifier vmIdentifier, ProtectionGroupIdentifier vpgIdentifier)
        {
            BackupJobIdentifier = backupJobIdentifier;
            // The checkpoint time keeps whatever DateTimeKind the caller supplied; nothing here
            // converts it.
            CheckpointTime = checkpointTime;
            LtrVmIdentifier = ltrVmIdentifier;
            RepositoryIdentifier = repositoryIdentifier;
            VmIdentifier = vmIdentifier;
            VpgIdentifier = vpgIdentifier;
        }

        [DataMember]
        public BackupJobIdentifier BackupJobIdentifier { get; private set; }

        [DataMember]
        public DateTime CheckpointTime { get; private set; }

        [DataMember]
        public LtrVmIdentifier LtrVmIdentifier { get; private set; }

        [DataMember]
        public RepositoryIdentifier RepositoryIdentifier { get; private set; }

        [DataMember]
        public VMIdentifier VmIdentifier { get; private set; }

        [DataMember]
        public ProtectionGroupIdentifier VpgIdentifier { get; private set; }
    }
}
