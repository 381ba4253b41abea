/*
 * Declares a WCF contract, on top of IPing, for exchanging compressed VCD reflection data with a
 * peer site. It covers fetching the local cached reflection, setting it remotely, and sending
 * changed entities.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Infra.IO.Compression;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteVCDReflectionCache : IPing
    {
        [OperationContract, FaultContract(typeof(IxdavanException))]
        ZippedObject<VCDReflection> VCDGetCachedLocalReflection(bool waitForFirstReflection);

        /// <summary>
        /// Takes the same ZippedObject&lt;VCDReflection&gt; type that VCDGetCachedLocalReflection
        /// returns, so a fetched reflection can be forwarded as is.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        void VCDSetLocalCachedReflectionInRemote(SiteIdentifier peerSiteIdentifier,
            ZippedObject<VCDReflection> localCachedReflection);

        [OperationContract, FaultContract(typeof(IxdavanException))]
        bool VCDSendChangesToRemoteSite(SiteIdentifier peerSiteIdentifier, ICollection<ZippedObject<BaseVCDEntityReflection>> changedReflectionObjects);
    }
}
