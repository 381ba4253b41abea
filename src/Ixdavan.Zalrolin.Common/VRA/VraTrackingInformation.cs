using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Tracking data of the VRA of a host.
    /// </summary>
    [DataContract]
    public class VraTrackingInformation
    {
    }
}
