using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Org.Ixdavan
{
    /// <summary>
    /// An organization of the site.
    /// </summary>
    [DataContract]
    public class IxdavanOrganization
    {
    }
}
