/*
 * Holds the criteria for BackupJobFilterApplier and is built fluently. Each With method validates
 * its argument, stores it and returns the same instance, so calls chain and a repeated call
 * overwrites the earlier value. The IsWith properties tell the applier which criteria are active.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Infra.Extensions;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;

public class BackupJobFilterArgs
{
    public bool Unexpired { get; private set; }
    public List<VpgBackupJobStatusType> AcceptableStatuses { get; private set; } 
    public string VpgName { get; private set; } 
    public ProtectionGroupIdentifier VpgIdentifier { get; private set; } 
    public RepositoryIdentifier RepositoryIdentifier { get; private set; }
    public IxdavanOrganizationIdentifier ZorgIdentifier { get; private set; }
    public LtrVmIdentifier LtrVmIdentifier { get; private set; } 

    /// <summary>
    /// Identifier criteria are active whenever they are non-null, so an Any organization identifier
    /// from WithZorgIdentifier still counts as active, and the applier then matches every job for
    /// it.
    /// </summary>
    public bool IsWithUnexpired => Unexpired;
    public bool IsWithVpgName => !VpgName.IsNullOrEmpty();
    public bool IsWithStatus => !AcceptableStatuses.IsNullOrEmpty();
    public bool IsWithVpgIdentifier => VpgIdentifier != null;
    public bool IsWithRepositoryIdentifier => RepositoryIdentifier != null;
    public bool IsWithZorgIdentifier => ZorgIdentifier != null;
    public bool IsWithLtrVmIdentifier => LtrVmIdentifier != null;

    /// <summary>
    /// Takes no argument, and the setter is private, so once this is called the unexpired criterion
    /// cannot be switched off on this instance.
    /// </summary>
    public BackupJobFilterArgs WithUnexpired()
    {
        Unexpired = true;
        return this;
    }

    public BackupJobFilterArgs WithStatus(List<VpgBackupJobStatusType> acceptableStatuses)
    {
        if (acceptableStatuses.IsNullOrEmpty())
        {
            throw new ArgumentException($"{nameof(acceptableStatuses)} cannot be null or empty", nameof(acceptableStatuses));
        }
        // The list reference itself is stored, so later changes the caller makes to that list
        // change the filter.
        AcceptableStatuses = acceptableStatuses;
        return this;
    }

    public BackupJobFilterArgs WithVpgName(string vpgName)
    {
        // Rejects whitespace-only names as well, although IsWithVpgName checks only for null or
        // empty.
        if (string.IsNullOrWhiteSpace(vpgName))
        {
            throw new ArgumentException($"{nameof(vpgName)} cannot be null or empty", nameof(vpgName));
        }
        VpgName = vpgName;
        return this;
    }

    public BackupJobFilterArgs WithVpgIdentifier(ProtectionGroupIdentifier vpgId)
    {
        // None is refused because the applier treats None as match-all.
        if (vpgId.Equals(ProtectionGroupIdentifier.None))
        {
            throw new ArgumentException($"{nameof(vpgId)} cannot be empty guid", nameof(vpgId));
        }
        VpgIdentifier = vpgId;
        return this;
    }

    public BackupJobFilterArgs WithRepositoryIdentifier(RepositoryIdentifier repositoryIdentifier)
    {
        if (repositoryIdentifier.Equals(RepositoryIdentifier.None))
        {
            throw new ArgumentException($"{nameof(repositoryIdentifier)} cannot be empty guid", nameof(repositoryIdentifier));
        }
        RepositoryIdentifier = repositoryIdentifier;
        return this;
    }

    public BackupJobFilterArgs WithZorgIdentifier(IxdavanOrganizationIdentifier zorgIdentifier)
    {
        // Unlike the other With methods, this one does no validation; passing null leaves the
        // criterion inactive.
        ZorgIdentifier = zorgIdentifier;
        return this;
    }

    public BackupJobFilterArgs WithLtrVmIdentifier(LtrVmIdentifier ltrVmIdentifier)
    {
        if (ltrVmIdentifier == null)
        {
            throw new ArgumentException($"{nameof(ltrVmIdentifier)} cannot be null", nameof(ltrVmIdentifier));
        }
        LtrVmIdentifier = ltrVmIdentifier;
        return this;
    }
}
