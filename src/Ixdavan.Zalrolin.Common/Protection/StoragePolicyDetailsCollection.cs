using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Storage policies of an organization's virtual datacenters.
    /// </summary>
    [DataContract]
    public class StoragePolicyDetailsCollection
    {
    }
}
