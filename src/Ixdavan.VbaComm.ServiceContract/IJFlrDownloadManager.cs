namespace Ixdavan.VbaComm.ServiceContract
{
    /// <summary>
    /// The backup appliance's file-level restore download service.
    /// </summary>
    public interface IJFlrDownloadManager
    {
    }
}
