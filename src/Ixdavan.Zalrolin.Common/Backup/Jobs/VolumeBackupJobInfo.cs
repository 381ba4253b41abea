using System;
using System.Runtime.Serialization;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Zalrolin.Common.Dss;

namespace Ixdavan.Zalrolin.Common.Backup.Jobs
{
    /// <summary>
    /// The backup of one volume of a VM, and the data pool its data went to.
    /// </summary>
    [DataContract, Serializable]
    public class VolumeBackupJobInfo : ICopyable<VolumeBackupJobInfo>
    {
        [DataMember]
        public VolumeBackupJobIdentifier Identifier { get; set; }

        [DataMember]
        public VolumeBackupJobStatusType Status { get; set; }

        [DataMember]
        public long SizeOnDiskInBytes { get; set; }

        [DataMember]
        public BackupJobErrorType ErrorType { get; set; }

        [DataMember]
        public string ErrorMsg { get; set; }

        [DataMember]
        public DssDataPoolIdentifier DataPoolIdentifier { get; set; }

        /// <summary>
        /// Bytes this backup wrote; null when not known.
        /// </summary>
        [DataMember]
        public ulong? DataWrittenInBytes { get; set; }

        /// <summary>
        /// Bytes written by the backups this one builds on; null when not known.
        /// </summary>
        [DataMember]
        public ulong? TotalDataWrittenInBytesInBaseBackupsChain { get; set; }

        public VolumeBackupJobInfo Copy()
        {
            return (VolumeBackupJobInfo)MemberwiseClone();
        }

        public override string ToString()
        {
            return $"{Identifier} {Status}";
        }
    }
}
