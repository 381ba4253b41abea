using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Network settings of a VRA's host.
    /// </summary>
    [DataContract]
    public class HostSettings
    {
    }
}
