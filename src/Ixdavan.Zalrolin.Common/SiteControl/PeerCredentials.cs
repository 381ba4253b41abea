using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Credentials a site connects to its peer with.
    /// </summary>
    [DataContract]
    public class PeerCredentials
    {
    }
}
