using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// A VRA as the peer site sees it.
    /// </summary>
    [DataContract]
    public class PeerVraInfo
    {
    }
}
