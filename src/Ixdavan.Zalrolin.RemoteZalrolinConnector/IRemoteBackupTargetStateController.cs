/*
 * WCF contract through which a site reads and manages backup repositories as seen from its peer
 * site. It covers listing and looking up repositories, reading and choosing the default one, and
 * adding, changing or removing entries, each identified by a RepositoryIdentifier or described by
 * a PeerSiteBackupTargetInfo. Every operation declares IxdavanException as its fault, and the
 * interface inherits Ping.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup.Target;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteBackupTargetStateController : IPing
    {
        /// <summary>
        /// Returns a concrete List, so the serialized result is a plain collection of peer
        /// repository records.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<PeerSiteBackupTargetInfo> GetAllAsPeerSiteRepositories();

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsExists(RepositoryIdentifier repositoryId);

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        RepositoryIdentifier GetDefault();

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        void AddPeerRepositoryV2(PeerSiteBackupTargetInfo peerRepository);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        void UpdatePeerRepositoryV2(PeerSiteBackupTargetInfo peerRepository);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        void DeletePeerRepository(RepositoryIdentifier repositoryId);

        [OperationContract()]
        [FaultContract(typeof(IxdavanException))]
        void SetDefaultPeerRepository(RepositoryIdentifier repositoryId);        
    }
}
