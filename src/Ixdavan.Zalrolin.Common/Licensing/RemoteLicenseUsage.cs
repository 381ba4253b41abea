using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Licensing
{
    /// <summary>
    /// Licence usage a peer site reports.
    /// </summary>
    [DataContract]
    public class RemoteLicenseUsage
    {
    }
}
