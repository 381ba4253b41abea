using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Infra.IO.Compression;
using Ixdavan.Zalrolin.Common.PublicCloud;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// This interface part of remote interface <see cref="RemoteZalrolinConnector"/>
    /// responsible for for public cloud reflection cache related operations
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService", Name = "IRemoteAwsReflectionCache")]
    public interface IRemotePublicCloudReflectionCache : IPing
    {
        #region Public Cloud (temp until all clouds not on the new concept )
        /// <summary>
        /// Gets reflection from L.A.
        /// In case reflection isn't ready wait for it.
        /// </summary>
        [OperationContract(Name = "AwsGetCachedLocalReflection")]
        [FaultContract(typeof(IxdavanException))]
        ZippedObject<RootCloudReflection> GetCachedLocalReflection(bool waitForFirstReflection);

        /// <summary>
        /// Push to Peer's reflection.
        /// In the peer's set LA's RootCloudReflection (The local root reflection)
        /// </summary>
        [OperationContract(Name = "AwsSetLocalCachedReflectionInRemote")]
        [FaultContract(typeof(IxdavanException))]
        void SetLocalCachedReflectionInRemote(SiteIdentifier peerSiteIdentifier, ZippedObject<RootCloudReflection> localCachedReflection);

        /// <summary>
        /// notifies remote site of reflection change (done only by the update site)
        /// </summary>
        /// <param name="peerSiteIdentifier">the remote site ID</param>
        /// <param name="changedReflectionObjects">the establishment changes</param>
        /// <returns></returns>
        [OperationContract(Name = "AwsSendChangesToRemoteSite")]
        [FaultContract(typeof(IxdavanException))]
        bool SendChangesToRemoteSite(SiteIdentifier peerSiteIdentifier, ICollection<ZippedObject<RootCloudReflection>> changedReflectionObjects);

        #endregion
    }
}
