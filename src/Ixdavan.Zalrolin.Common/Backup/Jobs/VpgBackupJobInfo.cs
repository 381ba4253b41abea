using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// One backup job of a VPG to a repository, with the backups of its VMs.
    /// </summary>
    [DataContract, Serializable]
    public class VpgBackupJobInfo : ICopyable<VpgBackupJobInfo>
    {
        public VpgBackupJobInfo()
        {
        }

        /// <summary>
        /// The same job with another expiry date; the VM list is the same list.
        /// </summary>
        public VpgBackupJobInfo(VpgBackupJobInfo other, DateTime expiryDateUtc)
        {
            BackupJobIdentifier = other.BackupJobIdentifier;
            VpgId = other.VpgId;
            VpgName = other.VpgName;
            ZorgIdentifier = other.ZorgIdentifier;
            ZorgName = other.ZorgName;
            TargetIdentifier = other.TargetIdentifier;
            Status = other.Status;
            BackupActionType = other.BackupActionType;
            IntendedBackupMethod = other.IntendedBackupMethod;
            BackupStartTime = other.BackupStartTime;
            BackupEndTime = other.BackupEndTime;
            CheckpointTime = other.CheckpointTime;
            WasAppConsistentCheckpointUsed = other.WasAppConsistentCheckpointUsed;
            Vms = other.Vms;
            ExpiryDateUtc = expiryDateUtc;
        }

        [DataMember]
        public BackupJobIdentifier BackupJobIdentifier { get; set; }

        [DataMember]
        public ProtectionGroupIdentifier VpgId { get; set; }

        [DataMember]
        public string VpgName { get; set; }

        [DataMember]
        public IxdavanOrganizationIdentifier ZorgIdentifier { get; set; }

        [DataMember]
        public string ZorgName { get; set; }

        [DataMember]
        public RepositoryIdentifier TargetIdentifier { get; set; }

        [DataMember]
        public VpgBackupJobStatusType Status { get; set; }

        [DataMember]
        public BackupJobActionType BackupActionType { get; set; }

        [DataMember]
        public BackupMethod IntendedBackupMethod { get; set; }

        [DataMember]
        public DateTime BackupStartTime { get; set; }

        [DataMember]
        public DateTime BackupEndTime { get; set; }

        [DataMember]
        public DateTime CheckpointTime { get; set; }

        [DataMember]
        public DateTime ExpiryDateUtc { get; set; }

        [DataMember]
        public bool WasAppConsistentCheckpointUsed { get; set; }

        [DataMember]
        public List<VmBackupJobInfo> Vms { get; private set; } = new List<VmBackupJobInfo>();

        /// <summary>
        /// Bytes written by the backups this job builds on, summed over its volumes; null when no
        /// volume knows it.
        /// </summary>
        public ulong? TotalDataWrittenInBytesInBaseBackupsChain => SumOverVolumes(volume => volume.TotalDataWrittenInBytesInBaseBackupsChain);

        /// <summary>
        /// Bytes this job wrote, summed over its volumes; null when no volume knows it.
        /// </summary>
        public ulong? GetActualDataWrittenInBytes()
        {
            return SumOverVolumes(volume => volume.DataWrittenInBytes);
        }

        public ulong? GetTotalDataWrittenInBytesInBaseBackupsChain()
        {
            return TotalDataWrittenInBytesInBaseBackupsChain;
        }

        /// <summary>
        /// The data pools the job's volumes wrote to, each once.
        /// </summary>
        public List<DssDataPoolIdentifier> GetKnownDataPoolIds()
        {
            return Vms.SelectMany(vm => vm.Volumes)
                .Select(volume => volume.DataPoolIdentifier)
                .Where(poolId => poolId != null)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// A copy with copies of the VMs and their volumes.
        /// </summary>
        public VpgBackupJobInfo Copy()
        {
            var copy = (VpgBackupJobInfo)MemberwiseClone();
            copy.Vms = Vms.Select(vm => vm.Copy()).ToList();
            return copy;
        }

        public override string ToString()
        {
            return $"{BackupJobIdentifier} vpg={VpgId} ({VpgName}) target={TargetIdentifier} status={Status} start={BackupStartTime:o}";
        }

        private ulong? SumOverVolumes(Func<VolumeBackupJobInfo, ulong?> selector)
        {
            var values = Vms.SelectMany(vm => vm.Volumes).Select(selector).Where(value => value.HasValue).ToList();
            if (values.Count == 0)
            {
                return null;
            }

            ulong sum = 0;
            foreach (var value in values)
            {
                sum += value.Value;
            }

            return sum;
        }
    }
}
