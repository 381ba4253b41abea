/*
 * Narrows lists of backup job records by the criteria set in a BackupJobFilterArgs and returns
 * copies instead of the input objects. The list overload adds one Where clause per active
 * criterion, so a job must pass all of them. The dictionary overload runs the list overload once
 * per key. The IsWith properties on the args decide which criteria are active, and each predicate
 * repeats the empty check, so an unset value matches everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Extensions;
using Ixdavan.Infra.SystemWrappers;
using Ixdavan.Zalrolin.Common.Backup.Jobs;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;

public class BackupJobFilterApplier : IBackupJobFilterApplier
{
    private readonly IClock m_zalrolinClock;

    public BackupJobFilterApplier(IClock zalrolinClock)
    {
        m_zalrolinClock = zalrolinClock;
    }

    public List<VpgBackupJobInfo> GetFilteredCopies(BackupJobFilterArgs filterArgs, List<VpgBackupJobInfo> jobs)
    {
        // Null entries are dropped before any filter runs; the query stays lazy until GetCopies
        // enumerates it.
        IEnumerable<VpgBackupJobInfo> filtered = jobs.WhereNotNull();
        // With no args, every non-null job is copied without filtering.
        if (filterArgs == null) { return GetCopies(filtered); }

        if (filterArgs.IsWithUnexpired)
        {
            // Read once before the query so every job is compared against the same instant, not a
            // new time for each element.
            var referenceTimeUtc = m_zalrolinClock.UtcNow;
            filtered = filtered.Where(job => FilterByNotExpiredOnly(job, referenceTimeUtc));
        }

        if (filterArgs.IsWithStatus)
            filtered = filtered.Where(job => FilterByStatus(job, filterArgs.AcceptableStatuses));

        if (filterArgs.IsWithVpgName)
            filtered = filtered.Where(job => FilterByVpgName(job, filterArgs.VpgName));

        if (filterArgs.IsWithVpgIdentifier)
            filtered = filtered.Where(job => FilterByVpgIdentifier(job, filterArgs.VpgIdentifier));

        if (filterArgs.IsWithRepositoryIdentifier)
            filtered = filtered.Where(job => FilterByRepositoryIdentifier(job, filterArgs.RepositoryIdentifier));

        if (filterArgs.IsWithZorgIdentifier)
            filtered = filtered.Where(job => FilterByZorgIdentifier(job, filterArgs.ZorgIdentifier));

        if (filterArgs.IsWithLtrVmIdentifier)
            filtered = filtered.Where(job => FilterByLtrVmIdentifier(job, filterArgs.LtrVmIdentifier));

        return GetCopies(filtered);
    }

    private static List<VpgBackupJobInfo> GetCopies(IEnumerable<VpgBackupJobInfo> jobs)
    {
        // Each result is what job.Copy() returns, not the input object itself.
        return jobs.Select(job => job.Copy()).ToList();
    }

    public Dictionary<Common.Protection.ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetFilteredCopies(BackupJobFilterArgs filterArgs, Dictionary<Common.Protection.ProtectionGroupIdentifier, List<VpgBackupJobInfo>> jobsDictionary)
    {
        Dictionary<Common.Protection.ProtectionGroupIdentifier, List<VpgBackupJobInfo>> copyOfFiltered = new();
        foreach (KeyValuePair<Common.Protection.ProtectionGroupIdentifier, List<VpgBackupJobInfo>> kvp in jobsDictionary)
        {
            List<VpgBackupJobInfo> jobs = GetFilteredCopies(filterArgs, kvp.Value);
            // Keys whose filtered list is empty are left out. For example, with WithUnexpired and
            // input {A: [one expired job], B: [one live job]}, only B is returned.
            if (jobs.Any())
                copyOfFiltered.Add(kvp.Key, jobs);
        }
        return copyOfFiltered;
    }

    private static bool FilterByNotExpiredOnly(VpgBackupJobInfo job, DateTime referenceTimeUtc)
    {
        // Strictly greater, so a job whose expiry equals the reference time counts as expired.
        return job.ExpiryDateUtc > referenceTimeUtc;
    }

    private static bool FilterByStatus(VpgBackupJobInfo job, List<VpgBackupJobStatusType> acceptableStatuses)
    {
        if (acceptableStatuses.IsNullOrEmpty()) return true;

        return acceptableStatuses.Contains(job.Status);
    }

    private static bool FilterByVpgName(VpgBackupJobInfo job, string vpgName)
    {
        if (string.IsNullOrEmpty(vpgName)) return true;

        return vpgName.Equals(job.VpgName);
    }

    private static bool FilterByVpgIdentifier(VpgBackupJobInfo job, Common.Protection.ProtectionGroupIdentifier vpgId)
    {
        if (vpgId.Equals(Common.Protection.ProtectionGroupIdentifier.None)) return true;

        return vpgId.Equals(job.VpgId);
    }

    private static bool FilterByRepositoryIdentifier(VpgBackupJobInfo job, Common.Backup.Target.RepositoryIdentifier repositoryIdentifier)
    {
        if (repositoryIdentifier.Equals(Common.Backup.Target.RepositoryIdentifier.None)) return true;

        return repositoryIdentifier.Equals(job.TargetIdentifier);
    }

    private static bool FilterByZorgIdentifier(VpgBackupJobInfo job, Common.Org.Ixdavan.IxdavanOrganizationIdentifier zorgIdentifier)
    {
        // Any matches every job, which matters because WithZorgIdentifier stores Any without
        // complaint.
        if (zorgIdentifier.Equals(Common.Org.Ixdavan.IxdavanOrganizationIdentifier.Any)) return true;

        return zorgIdentifier.Equals(job.ZorgIdentifier);
    }

    private static bool FilterByLtrVmIdentifier(VpgBackupJobInfo job, Common.LTR.LtrVmIdentifier ltrVmIdentifier)
    {
        if (ltrVmIdentifier == null) return true;

        // A job matches if any of its VMs carries the given LTR VM identifier.
        return job.Vms.Any(vm => vm.LtrVmIdentifier == ltrVmIdentifier);
    }
}
