using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Validations
{
    /// <summary>
    /// Result of checking that a peer site is compatible.
    /// </summary>
    [DataContract]
    public class ZalrolinPeerConnectionValidationResult
    {
    }
}
