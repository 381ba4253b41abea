using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ServiceProfiles
{
    /// <summary>
    /// Service profiles of a site.
    /// </summary>
    [DataContract]
    public class ServiceProfileConfiguration
    {
    }
}
