using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Events
{
    /// <summary>
    /// A system event posted from a peer site.
    /// </summary>
    [DataContract]
    public class SystemEventRemote
    {
    }
}
