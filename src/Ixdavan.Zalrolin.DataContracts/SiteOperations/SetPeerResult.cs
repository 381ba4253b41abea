using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.DataContracts.SiteOperations
{
    /// <summary>
    /// Result of pairing with an access code.
    /// </summary>
    [DataContract]
    public class SetPeerResult
    {
    }
}
