/*
 * Implements the backup-job reader and writer interfaces by forwarding each call to an injected
 * unauthorized reader or writer, logging "called" at debug level on entry. The GetAllJobs overload
 * that takes only filter args is the one member that applies access control. It fetches the full
 * job map and keeps only the protection groups for which the authorizer grants a read privilege.
 * All other reads and all writes pass their arguments and results through unchanged, so this class
 * does no per-group filtering for them. The authorizer is created once in the constructor and used
 * by every privilege check on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs.Filters;
using Ixdavan.Zalrolin.Common.Backup;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Dss;
using Ixdavan.Zalrolin.Common.LTR;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges;
using Ixdavan.Infra.DataStructures.Ranges;

namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs
{
	public class AuthorizedBackupJobController : IBackupJobControllerReader, IBackupJobControllerWriter
	{
		/// <summary>
		/// Create is called on the factory exactly once here, so all privilege checks made by this
		/// instance go through the same authorizer object.
		/// </summary>
		public AuthorizedBackupJobController(IAuthorizerFactory authFactory,
										IUnauthorizedBackupJobControllerReader unauthorizedBackupJobControllerReader,
										IUnauthorizedBackupJobControllerWriter unauthorizedBackupJobControllerWriter)
		{
			m_authorizer = authFactory.Create();
			m_unauthorizedBackupJobControllerReader = unauthorizedBackupJobControllerReader;
			m_unauthorizedBackupJobControllerWriter = unauthorizedBackupJobControllerWriter;
		}

		#region IBackupJobControllerReader implementation

		/// <summary>
		/// Returns the unauthorized reader's map as it is; no read privilege is checked for the
		/// requested identifiers.
		/// </summary>
		public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(IEnumerable<ProtectionGroupIdentifier> identifiers)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllJobs(identifiers);
		}

		public List<VpgBackupJobInfo> GetAllJobs(ProtectionGroupIdentifier identifier, BackupJobFilterArgs filterArgs = null)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllJobs(identifier, filterArgs);
		}

		/// <summary>
		/// Lookup by name is delegated as is, so the result is not narrowed by privilege even
		/// though it is keyed by protection group like the filtered overload below.
		/// </summary>
		public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(string vpgName)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllJobs(vpgName);
		}

		public Dictionary<ProtectionGroupIdentifier, List<VpgBackupJobInfo>> GetAllJobs(BackupJobFilterArgs filterArgs = null)
		{
			s_logger.Debug("called");
			// The filter args are applied by the unauthorized reader first, and only then is the
			// privilege check run on every group it returned.
			var jobs = m_unauthorizedBackupJobControllerReader.GetAllJobs(filterArgs);

			//the filtering is done after retrieving all jobs from db
			var retval = jobs
				.Where(vpgJobKvp =>
						m_authorizer.HasPrivilege(new ReadVpgRequiredPrivilege(vpgJobKvp.Key)))
				.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
			// The dictionary is newly built, but its job lists are the same list references as in
			// the reader's map, not copies. For example, if the reader returns groups A, B and C
			// and read is granted only for A and C, two entries come back; if no group passes, an
			// empty dictionary is returned rather than null.
			return retval;
		}

		public IEnumerable<VpgBackupJobInfo> GetAllJobs(RepositoryIdentifier repositoryIdentifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllJobs(repositoryIdentifier);
		}

		public List<VpgBackupJobInfo> GetAllFinishedJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllFinishedJobsInRange(identifier, from, to);
		}

		/// <summary>
		/// Both optional parameters keep their defaults (default(DateTime) and null) when omitted
		/// and are passed straight through, so what those defaults mean is decided by the
		/// unauthorized reader.
		/// </summary>
		public VpgBackupJobInfo GetLastFullJob(ProtectionGroupIdentifier identifier, DateTime before = default(DateTime), BackupJobActionType? withActionType = null)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetLastFullJob(identifier, before, withActionType);
		}

		public List<ProtectionGroupIdentifier> GetAllVpgs()
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllVpgs();
		}

		public int GetCountOfBackupsJobsForRepository(RepositoryIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetCountOfBackupsJobsForRepository(identifier);
		}

		public List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime from, DateTime to)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetJobsInRange(identifier, from, to);
		}

		public List<VpgBackupJobInfo> GetJobsInRange(ProtectionGroupIdentifier identifier, DateTime to)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetJobsInRange(identifier, to);
		}

		public List<VpgBackupJobInfo> GetFailedBackups(ProtectionGroupIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetFailedBackups(identifier);
		}

		public List<VpgBackupJobInfo> GetAbortedBackups(ProtectionGroupIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAbortedBackups(identifier);
		}

		public VpgBackupJobInfo GetJob(BackupJobIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetJob(identifier);
		}

		public bool Exists(BackupJobIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.Exists(identifier);
		}

		/// <summary>
		/// The error type is computed by the unauthorized reader; this method only logs and returns
		/// its result.
		/// </summary>
		public BackupJobErrorType CalculateVpgBackupJobErrorType(BackupJobIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.CalculateVpgBackupJobErrorType(identifier);
		}

		public BackupJobErrorType CalculateVmBackupJobErrorType(VmBackupJobIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.CalculateVmBackupJobErrorType(identifier);
		}

		public string GetBackupJobEventDescription(BackupJobIdentifier identifier, VpgBackupJobStatusType backupStatus)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetBackupJobEventDescription(identifier, backupStatus);
		}

		public Dictionary<LtrVmIdentifier, HashSet<LtrVmVpgInfo>> GetVmsBackups()
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetVmsBackups();
		}

		public List<LtrVmBackupInfo> GetAllBackupsOfVmByDateRange(LtrVmIdentifier ltrVmId, DateRange dateRange)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetAllBackupsOfVmByDateRange(ltrVmId, dateRange);
		}

		public List<VpgBackupJobInfo> GetIncrementalsOfBackupJob(BackupJobIdentifier backupJobIdentifier, BackupJobFilterArgs filterArgs = null)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.GetIncrementalsOfBackupJob(backupJobIdentifier, filterArgs);
		}

		#endregion

		#region IBackupJobControllerWriter implementation

		/// <summary>
		/// Writes go straight to the unauthorized writer; no privilege is checked before jobs are
		/// added, updated or deleted.
		/// </summary>
		public void Add(ProtectionGroupIdentifier vpgIdentifier, VpgBackupJobInfo backupJob)
		{
			s_logger.Debug("called");
			m_unauthorizedBackupJobControllerWriter.Add(vpgIdentifier, backupJob);
		}

		public void UpdateBackupSetExpiryDate(BackupJobIdentifier identifier, DateTime expiryDateUtc)
		{
			s_logger.Debug("called");
			m_unauthorizedBackupJobControllerWriter.UpdateBackupSetExpiryDate(identifier, expiryDateUtc);
		}

		public void UpdateVolumeBackupJobDataPoolId(VolumeBackupJobIdentifier volumeBackupJobId, DssDataPoolIdentifier dataPoolId)
		{
			s_logger.Debug("called");
			m_unauthorizedBackupJobControllerWriter.UpdateVolumeBackupJobDataPoolId(volumeBackupJobId, dataPoolId);
		}

		public void Delete(BackupJobIdentifier identifier)
		{
			s_logger.Debug("called");
			m_unauthorizedBackupJobControllerWriter.Delete(identifier);
		}

		/// <summary>
		/// Removes the jobs tied to a repository through the writer in a single delegated call; no
		/// check for started jobs is made here first.
		/// </summary>
		public void DeleteAssociatedJobs(RepositoryIdentifier identifier)
		{
			s_logger.Debug("called");
			m_unauthorizedBackupJobControllerWriter.DeleteAssociatedJobs(identifier);
		}

		/// <summary>
		/// Although it sits in the writer region, this query is answered by the unauthorized
		/// reader, not the writer.
		/// </summary>
		public bool HasAssociatedStartedJobs(RepositoryIdentifier identifier)
		{
			s_logger.Debug("called");
			return m_unauthorizedBackupJobControllerReader.HasAssociatedStartedJobs(identifier);
		}

		#endregion

		/// <summary>
		/// Shared by all instances; each public member logs "called" through it on entry.
		/// </summary>
		private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
		private readonly IUnauthorizedBackupJobControllerReader m_unauthorizedBackupJobControllerReader;
		private readonly IUnauthorizedBackupJobControllerWriter m_unauthorizedBackupJobControllerWriter;
		/// <summary>
		/// Read only by the filter-args GetAllJobs overload; every other member bypasses it.
		/// </summary>
		private readonly IAuthorizer m_authorizer;
	}
}
