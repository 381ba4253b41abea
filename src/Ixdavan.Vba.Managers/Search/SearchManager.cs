using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Vba.Managers.Search
{
    /// <summary>
    /// The search service.
    /// </summary>
    public class SearchManager : ISearchManager
    {
    }
}
