using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// Progress of a log collection.
    /// </summary>
    [DataContract]
    public class LogCollectionProgressResult
    {
    }
}
