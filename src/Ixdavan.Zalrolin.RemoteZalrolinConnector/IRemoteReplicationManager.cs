namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Replication calls on the peer site.
    /// </summary>
    public interface IRemoteReplicationManager
    {
    }
}
