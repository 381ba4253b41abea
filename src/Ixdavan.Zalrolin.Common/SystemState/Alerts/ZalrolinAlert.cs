using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// An alert a site raises.
    /// </summary>
    [DataContract]
    public class ZalrolinAlert
    {
    }
}
