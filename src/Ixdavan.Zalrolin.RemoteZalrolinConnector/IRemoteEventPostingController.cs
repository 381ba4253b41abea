/*
 * Lets a site post a system event to its peer.
 */
using Ixdavan.Zalrolin.Common.Events;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteEventPostingController : IPing
    {
        void PostSystemEvent(SystemEventRemote systemEvent);
    }
}
