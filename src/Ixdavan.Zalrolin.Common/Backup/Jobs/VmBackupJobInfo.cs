/*
 * Describes one VM's backup inside a VPG backup job as a serializable data contract: the VM's
 * identifiers, its name, its error and the list of its volume backups. Copy gives a copy whose
 * volume list and volumes are separate from the original's, so editing the copy's volumes leaves
 * the original alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// The backup of one VM within a VPG backup job, with its volumes.
    /// </summary>
    [DataContract, Serializable]
    public class VmBackupJobInfo : ICopyable<VmBackupJobInfo>
    {
        [DataMember]
        public VmBackupJobIdentifier Identifier { get; set; }

        [DataMember]
        public VMIdentifier VmIdentifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public BackupJobErrorType ErrorType { get; set; }

        [DataMember]
        public List<VolumeBackupJobInfo> Volumes { get; private set; } = new List<VolumeBackupJobInfo>();

        public LtrVmIdentifier LtrVmIdentifier => VmIdentifier.ToLtrVmIdentifier();

        /// <summary>
        /// A copy with copies of the volumes.
        /// </summary>
        public VmBackupJobInfo Copy()
        {
            // MemberwiseClone shares the volume list, so the next line replaces it; identifiers
            // and other reference members stay shared.
            var copy = (VmBackupJobInfo)MemberwiseClone();
            copy.Volumes = Volumes.Select(volume => volume.Copy()).ToList();
            return copy;
        }

        public override string ToString()
        {
            return $"{Identifier} {Name}";
        }
    }
}
