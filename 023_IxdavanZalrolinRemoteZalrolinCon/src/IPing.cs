using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Base of most peer contracts so a peer can be probed; Ping needs no authentication.
    /// </summary>
    public interface IPing
    {
        [NoAuthentication]
        void Ping();
    }
}
