/*
 * Wraps another backup target repository so that every call is checked against the current
 * caller's privileges before it reaches the inner repository. Reads need the view privilege for
 * the repository identifier. When that privilege is missing, they answer false or null, or leave
 * the entry out, rather than failing. Writes call VerifyHasPrivilege with the manage privilege
 * first, so the inner write runs only after that check returns. The authorizer is built lazily
 * from the factory on first use and then reused by every method.
 */
using System.Collections.Generic;

using Ixdavan.Infra.Storage;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Exceptions;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig
{
    internal class AuthorizedBackupTargetRepository : IBackupTargetRepository
    {
        private readonly IBackupTargetRepository m_repository;
        private IAuthorizer m_authorizer;
        private readonly IAuthorizerFactory m_authorizerFactory;

        /// <summary>
        /// Creates the authorizer once, on first access, while holding a lock on the inner
        /// repository object. Concurrent first callers therefore share a single Create result.
        /// </summary>
        private IAuthorizer Authorizer
        {
            get
            {
                lock (m_repository)
                {
                    if (m_authorizer == null)
                    {
                        m_authorizer = m_authorizerFactory.Create();
                    }
                }

                return m_authorizer;
            }
        }

        internal AuthorizedBackupTargetRepository(IBackupTargetRepository repository, IAuthorizerFactory authFactory)
        {
            m_repository = repository;
            m_authorizerFactory = authFactory;
        }

        public bool IsExists(RepositoryIdentifier repositoryId)
        {
            if (Authorizer.HasPrivilege(new ViewBackupRepositoryRequiredPrivilege(repositoryId)))
            {
                return m_repository.IsExists(repositoryId);
            }

            return false;
        }

        public BackupTargetInfo TryGet(RepositoryIdentifier identifier)
        {
            if (Authorizer.HasPrivilege(new ViewBackupRepositoryRequiredPrivilege(identifier)))
            {
                return m_repository.TryGet(identifier);
            }

            return null;
        }

        /// <summary>
        /// Returns null both when the caller lacks the view privilege and when the inner Get does.
        /// </summary>
        public BackupTargetInfo Get(RepositoryIdentifier identifier)
        {
            if (Authorizer.HasPrivilege(new ViewBackupRepositoryRequiredPrivilege(identifier)))
            {
                return m_repository.Get(identifier);
            }

            return null;
        }

        public List<BackupTargetInfo> GetAll()
        {
            // Loads every target from the inner repository and then checks the view privilege per
            // item. For example, with 5 stored targets of which 2 are viewable, the result holds
            // those 2. The capacity is sized for the unfiltered count.
            var all = m_repository.GetAll();
            var res = new List<BackupTargetInfo>(all.Count);
            foreach (var item in all)
            {
                if (Authorizer.HasPrivilege(new ViewBackupRepositoryRequiredPrivilege(item.ID)))
                {
                    res.Add(item);
                }
            }

            return res;
        }

        public void Add(BackupTargetInfo backupTarget)
        {
            Authorizer.VerifyHasPrivilege(new ManageBackupRepositoryRequiredPrivilege(backupTarget.ID));
            m_repository.Add(backupTarget);
        }

        public void Update(BackupTargetInfo backupTarget)
        {
            Authorizer.VerifyHasPrivilege(new ManageBackupRepositoryRequiredPrivilege(backupTarget.ID));
            m_repository.Update(backupTarget);
        }

        public void Delete(RepositoryIdentifier identifier)
        {
            Authorizer.VerifyHasPrivilege(new ManageBackupRepositoryRequiredPrivilege(identifier));
            m_repository.Delete(identifier);
        }

        public RepositoryIdentifier GetDefault()
        {
            RepositoryIdentifier defaultRepository = m_repository.GetDefault();
            // A null default is returned as null without asking the authorizer. A hidden default
            // is also reported as null.
            if (defaultRepository != null && Authorizer.HasPrivilege(new ViewBackupRepositoryRequiredPrivilege(defaultRepository)))
            {
                return defaultRepository;
            }

            return null;
        }

        public void SetDefault(RepositoryIdentifier identifier)
        {
            Authorizer.VerifyHasPrivilege(new ManageBackupRepositoryRequiredPrivilege(identifier));
            m_repository.SetDefault(identifier);
        }
    }
}
