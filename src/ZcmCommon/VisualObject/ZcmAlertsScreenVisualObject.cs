/*
 * Wraps the list of alert rows shown on the alerts screen. The list is kept as passed, not copied.
 * Equals compares it with EqualityUtil.EqualLists, GetHashCode uses EnumerableGetHashCode and
 * ToString prints it with ListAsString.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace ZcmCommon.VisualObject
{
    [System.Serializable]
    [DataContract]
    public class ZcmAlertsScreenVisualObject : System.IEquatable<ZcmAlertsScreenVisualObject>
    {
        public ZcmAlertsScreenVisualObject(IList<ZcmAlertVisualObject> alerts)
        {
            Alerts = alerts;
        }

        [DataMember]
        public IList<ZcmAlertVisualObject> Alerts { get; private set; }

        public bool Equals(ZcmAlertsScreenVisualObject other)
        {
            return other != null && EqualityUtil.EqualLists(Alerts, other.Alerts);
        }

        public override int GetHashCode()
        {
            return Alerts.EnumerableGetHashCode();
        }

        public override string ToString()
        {
            return $"Alerts={Alerts.ListAsString()}";
        }
    }
}
