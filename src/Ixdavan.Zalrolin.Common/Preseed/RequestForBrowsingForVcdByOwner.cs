using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Preseed
{
    /// <summary>
    /// Request to browse a datastore folder for a vCloud Director owner.
    /// </summary>
    [DataContract]
    public class RequestForBrowsingForVcdByOwner
    {
    }
}
