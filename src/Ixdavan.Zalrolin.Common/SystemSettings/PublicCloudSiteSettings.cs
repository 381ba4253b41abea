using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemSettings
{
    /// <summary>
    /// Public cloud settings of a site.
    /// </summary>
    [DataContract]
    public class PublicCloudSiteSettings
    {
    }
}
