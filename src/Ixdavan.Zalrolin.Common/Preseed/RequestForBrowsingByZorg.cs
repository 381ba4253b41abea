using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Preseed
{
    /// <summary>
    /// Request to browse a datastore folder for an organization.
    /// </summary>
    [DataContract]
    public class RequestForBrowsingByZorg
    {
    }
}
