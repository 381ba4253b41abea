using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Information about a file-level restore session.
    /// </summary>
    [DataContract]
    public class FlrSessionInformationBase
    {
    }
}
