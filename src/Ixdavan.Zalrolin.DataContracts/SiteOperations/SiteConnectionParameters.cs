using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.DataContracts.SiteOperations
{
    /// <summary>
    /// Where a site is reached when it pairs.
    /// </summary>
    [DataContract]
    public class SiteConnectionParameters
    {
    }
}
