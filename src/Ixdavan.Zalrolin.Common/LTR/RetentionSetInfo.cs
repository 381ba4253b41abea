/*
 * Carries one retention set entry of the LTR catalog as an immutable data contract. The
 * constructor fills fourteen properties, and none of them change afterwards; the DataMember
 * attributes let the serializer set them through their private setters. The class defines no
 * equality of its own, so two instances compare by reference even when every field matches.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// A retention set as the catalog shows it: a full backup with its incrementals, or one
    /// incremental.
    /// </summary>
    [DataContract, Serializable]
    public class RetentionSetInfo
    {
        /// <summary>
        /// Arguments are stored as given, with no checks. Nulls, a negative incremental count or an
        /// expiry before the start time all pass through.
        /// </summary>
        public RetentionSetInfo(BackupJobIdentifier backupJobIdentifier, BackupMethod backupMethod,
            NamedIdentifier<ProtectionGroupIdentifier> vpg, NamedIdentifier<RepositoryIdentifier> repository,
            NamedIdentifier<IxdavanOrganizationIdentifier> zorg, DateTime backupStartTime, DateTime expiryDateUtc,
            BackupJobActionType backupActionType, VpgBackupJobStatusType status, bool wasAppConsistentCheckpointUsed,
            ulong? actualSizeInBytes, ulong? aggregatedSizeInBytes, int numOfIncrementals, bool doesVpgExist)
        {
            BackupJobIdentifier = backupJobIdentifier;
            BackupMethod = backupMethod;
            Vpg = vpg;
            Repository = repository;
            Zorg = zorg;
            BackupStartTime = backupStartTime;
            // ExpiryDateUtc keeps the DateTimeKind the caller supplied; the constructor does not
            // convert it to UTC.
            ExpiryDateUtc = expiryDateUtc;
            BackupActionType = backupActionType;
            Status = status;
            WasAppConsistentCheckpointUsed = wasAppConsistentCheckpointUsed;
            ActualSizeInBytes = actualSizeInBytes;
            AggregatedSizeInBytes = aggregatedSizeInBytes;
            NumOfIncrementals = numOfIncrementals;
            DoesVpgExist = doesVpgExist;
        }

        [DataMember] public BackupJobIdentifier BackupJobIdentifier { get; private set; }
        [DataMember] public BackupMethod BackupMethod { get; private set; }
        /// <summary>
        /// Vpg, Repository and Zorg each pair an identifier with its shown name. DoesVpgExist is
        /// set separately and is not derived from Vpg.
        /// </summary>
        [DataMember] public NamedIdentifier<ProtectionGroupIdentifier> Vpg { get; private set; }
        [DataMember] public NamedIdentifier<RepositoryIdentifier> Repository { get; private set; }
        [DataMember] public NamedIdentifier<IxdavanOrganizationIdentifier> Zorg { get; private set; }
        [DataMember] public DateTime BackupStartTime { get; private set; }
        [DataMember] public DateTime ExpiryDateUtc { get; private set; }
        [DataMember] public BackupJobActionType BackupActionType { get; private set; }
        [DataMember] public VpgBackupJobStatusType Status { get; private set; }
        [DataMember] public bool WasAppConsistentCheckpointUsed { get; private set; }
        /// <summary>
        /// Both sizes are nullable, so readers must handle null as well as zero.
        /// </summary>
        [DataMember] public ulong? ActualSizeInBytes { get; private set; }
        [DataMember] public ulong? AggregatedSizeInBytes { get; private set; }
        [DataMember] public int NumOfIncrementals { get; private set; }
        [DataMember] public bool DoesVpgExist { get; private set; }
    }
}
