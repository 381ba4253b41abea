using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    /// <summary>
    /// What a log collection gathers.
    /// </summary>
    [DataContract]
    public class LogCollectionRequest
    {
    }
}
