using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemSettings
{
    /// <summary>
    /// Time zone of a site.
    /// </summary>
    [DataContract]
    public class SiteZoneInfo
    {
    }
}
