using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// API version a site speaks; peers compare it before they call each other.
    /// </summary>
    [DataContract]
    public class ZalrolinApiVersion
    {
    }
}
