using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ComplexQueries
{
    /// <summary>
    /// Data that refreshes the cache of the current site.
    /// </summary>
    [DataContract]
    public class VqCacheUpdateComplexQuery
    {
    }
}
