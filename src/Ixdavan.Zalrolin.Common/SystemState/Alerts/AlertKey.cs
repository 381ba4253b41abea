using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// Names one alert: the same key raised again is the same alert.
    /// </summary>
    [DataContract, Serializable]
    public class AlertKey : StringIdentifier
    {
        public AlertKey(string id) : base(id)
        {
        }
    }
}
