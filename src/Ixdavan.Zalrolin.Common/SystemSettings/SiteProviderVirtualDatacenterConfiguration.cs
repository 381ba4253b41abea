using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemSettings
{
    /// <summary>
    /// Provider virtual datacenter configuration of a site.
    /// </summary>
    [DataContract]
    public class SiteProviderVirtualDatacenterConfiguration
    {
    }
}
