using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Configuration of a site.
    /// </summary>
    [DataContract]
    public class SiteConfiguration
    {
    }
}
