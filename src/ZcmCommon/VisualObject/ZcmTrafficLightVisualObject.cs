/*
 * Summarizes the traffic light for protection groups: an overall alert status, the latest alert
 * entries and the total alert count, each set directly through public setters, with no constructor
 * or equality logic.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Zcm.Interfaces.Enums;

namespace ZcmCommon.VisualObject
{
    [System.Serializable]
    [DataContract]
    public class ZcmTrafficLightVisualObject
    {
        [DataMember]
        public ZcmProtectionGroupAlertStatus AlertStatus { get; set; }

        [DataMember]
        public IList<ZcmTrafficLightInfoVisualObject> LatestAlertsInfo { get; set; }

        [DataMember]
        public int TotalNumberOfAlerts { get; set; }
    }
}
