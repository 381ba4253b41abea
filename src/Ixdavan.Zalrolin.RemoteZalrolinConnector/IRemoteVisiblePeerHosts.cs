/*
 * Declares one call, on top of IPing, that passes a list of visible peer hosts.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVisiblePeerHosts : IPing
    {
        void SetVisiblePeerHosts(List<HostIdentifier> visiblePeerHosts);
    }
}
