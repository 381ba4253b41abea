using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.AppAware
{
    /// <summary>
    /// Request for an application-consistent checkpoint.
    /// </summary>
    [DataContract]
    public class AppAwareRequest
    {
    }
}
