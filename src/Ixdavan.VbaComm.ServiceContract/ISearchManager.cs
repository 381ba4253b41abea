namespace Ixdavan.VbaComm.ServiceContract
{
    /// <summary>
    /// The backup appliance's search service.
    /// </summary>
    public interface ISearchManager
    {
    }
}
