/*
 * Contract for the hosts a site has installed VRAs on: it lists those hosts, reads VRA tracking
 * data per host, and records or removes a peer VRA's details for a protecting host. Ping is
 * inherited.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteHostController : IPing
    {
        IList<HostIdentifier> GetInstalledHosts();
        VraTrackingInformation GetVraTrackingInformationForHost(HostIdentifier hostIdentifier);

        /// <summary>
        /// Obsolete with error set to false, so calls still compile and only raise a warning.
        /// </summary>
        [System.Obsolete("no longer used, use AddPeerVraInfo with peerPublicCertificate parameter", false)]
        void AddPeerVraInfo(HostIdentifier protectingHostIdentifier, VraInternalIdentifier peerRcmIdentifier, HostSettings peerVraNetParams, bool isChange, VMIdentifier peerVraVmIdentifier);
        
        /// <summary>
        /// Replacement for the obsolete call above, taking the same arguments plus the peer's
        /// public certificate as a string.
        /// </summary>
        void AddPeerVraInfoWithPublicCertificate(HostIdentifier protectingHostIdentifier, VraInternalIdentifier peerRcmIdentifier, HostSettings peerVraNetParams, bool isChange, VMIdentifier peerVraVmIdentifier, string peerPublicCertificate);

        void RemovePeerVraInfo(HostIdentifier protectingHostIdentifier);
    }
}
