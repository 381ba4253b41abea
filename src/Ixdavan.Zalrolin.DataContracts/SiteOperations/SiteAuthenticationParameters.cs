using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.DataContracts.SiteOperations
{
    /// <summary>
    /// How a site authenticates when it pairs.
    /// </summary>
    [DataContract]
    public class SiteAuthenticationParameters
    {
    }
}
