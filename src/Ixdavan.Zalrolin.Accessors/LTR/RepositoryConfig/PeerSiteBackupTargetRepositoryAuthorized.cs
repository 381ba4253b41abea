/*
 * Wraps a peer site backup target repository and checks each call against the current caller's
 * privileges for peer repositories. Reads, lookups and default queries need the view privilege: a
 * denied single lookup gives null or false, and list results drop the entries the caller cannot
 * view. Add, Update and Delete call VerifyHasPrivilege with the manage privilege and reach the
 * inner repository only after it returns. A dedicated lock object guards the lazy creation of the
 * authorizer, which is then shared by all methods.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Infra.Storage;
using Ixdavan.Storage.Interfaces;
using Ixdavan.Zalrolin.Common.Exceptions;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges;

namespace Ixdavan.Zalrolin.Accessors.LTR.RepositoryConfig
{
    public class PeerSiteBackupTargetRepositoryAuthorized : IPeerSiteBackupTargetRepositoryAuthorized
    {
        private readonly IPeerSiteBackupTargetRepository m_peerSiteBackupTargetRepository;
        private readonly IAuthorizerFactory m_authorizerFactory;
        private IAuthorizer m_authorizer;
        /// <summary>
        /// Used only to guard the lazy creation of m_authorizer.
        /// </summary>
        private readonly object m_lock;

        internal PeerSiteBackupTargetRepositoryAuthorized(IPeerSiteBackupTargetRepository peerSiteBackupTargetRepository, IAuthorizerFactory authFactory)
        {
            m_peerSiteBackupTargetRepository = peerSiteBackupTargetRepository;
            m_authorizerFactory = authFactory;
            m_lock = new object();
        }

        /// <summary>
        /// The null check is inside the lock, so the factory's Create runs once even when several
        /// threads arrive first together.
        /// </summary>
        private IAuthorizer Authorizer
        {
            get
            {
                lock (m_lock)
                {
                    if (m_authorizer == null)
                    {
                        m_authorizer = m_authorizerFactory.Create();
                    }
                }

                return m_authorizer;
            }
        }

        public PeerSiteBackupTargetInfo TryGet(RepositoryIdentifier repositoryId)
        {
            if (Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(repositoryId)))
            {
                return m_peerSiteBackupTargetRepository.TryGet(repositoryId);
            }

            return null;
        }

        /// <summary>
        /// Null here can mean either that access was denied or that the inner Get returned null.
        /// </summary>
        public PeerSiteBackupTargetInfo Get(RepositoryIdentifier repositoryId)
        {
            if (Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(repositoryId)))
            {
                return m_peerSiteBackupTargetRepository.Get(repositoryId);
            }

            return null;
        }

        /// <summary>
        /// Fetches the targets of one owner and then keeps those that pass a per-item view check.
        /// Each item costs one privilege check, and an empty inner list gives an empty result.
        /// </summary>
        public List<PeerSiteBackupTargetInfo> GetAll(OwnersIdentifier ownersIdentifier)
        {
            var all = m_peerSiteBackupTargetRepository.GetAll(ownersIdentifier);

            return all.Where(backupTargetInfo => Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(backupTargetInfo.ID))).ToList();
        }

        public bool IsExists(RepositoryIdentifier repositoryId)
        {
            if (Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(repositoryId)))
            {
                return m_peerSiteBackupTargetRepository.IsExists(repositoryId);
            }
            return false;
        }

        /// <summary>
        /// The privilege is checked against the repository's own ID, so an ID must be set on the
        /// object before it is added.
        /// </summary>
        public void Add(PeerSiteBackupTargetInfo repository)
        {
            Authorizer.VerifyHasPrivilege(new ManagePeerBackupRepositoryRequiredPrivilege(repository.ID));
            m_peerSiteBackupTargetRepository.Add(repository);
        }

        public void Update(PeerSiteBackupTargetInfo repository)
        {
            Authorizer.VerifyHasPrivilege(new ManagePeerBackupRepositoryRequiredPrivilege(repository.ID));
            m_peerSiteBackupTargetRepository.Update(repository);
        }

        public void Delete(RepositoryIdentifier repositoryId)
        {
            Authorizer.VerifyHasPrivilege(new ManagePeerBackupRepositoryRequiredPrivilege(repositoryId));
            m_peerSiteBackupTargetRepository.Delete(repositoryId);
        }

        /// <summary>
        /// The inner default is looked up first, and a null result is returned without a privilege
        /// check. A default the caller cannot view is reported as null.
        /// </summary>
        public RepositoryIdentifier GetDefault(OwnersIdentifier ownersIdentifier)
        {
            RepositoryIdentifier defaultRepository = m_peerSiteBackupTargetRepository.GetDefault(ownersIdentifier);
            if (defaultRepository != null && Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(defaultRepository)))
            {
                return defaultRepository;
            }
            return null;
        }

        /// <summary>
        /// Same filtering as the owner-specific overload, but across all owners that the inner
        /// repository returns.
        /// </summary>
        public List<PeerSiteBackupTargetInfo> GetAll()
        {
            var all = m_peerSiteBackupTargetRepository.GetAll();

            return all.Where(backupTargetInfo => Authorizer.HasPrivilege(new ViewPeerBackupRepositoryRequiredPrivilege(backupTargetInfo.ID))).ToList();
        }
    }
}
