using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Version of an Ixdavan installation, as a peer reports it.
    /// </summary>
    [DataContract]
    public class IxdavanVersion
    {
    }
}
