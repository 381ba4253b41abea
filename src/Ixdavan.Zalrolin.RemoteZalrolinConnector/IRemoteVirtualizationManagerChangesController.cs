namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Changes to the peer site's virtualization manager.
    /// </summary>
    public interface IRemoteVirtualizationManagerChangesController
    {
    }
}
