/*
 * Describes one latest-alert entry for the traffic light: a description, a site, a list of zorgs
 * and an alert level, all settable after construction. Equality rests on the description alone and
 * ignores Site, Zorgs and AlertLevel, so two entries with the same text from different sites
 * compare equal.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;

namespace ZcmCommon.VisualObject
{
    [System.Serializable]
    [DataContract]
    public class ZcmTrafficLightInfoVisualObject
    {
        public ZcmTrafficLightInfoVisualObject(string description, string site, List<string> zorgs,
            SystemStateAlertLevel alertLevel)
        {
            Description = description;
            Site = site;
            Zorgs = zorgs;
            AlertLevel = alertLevel;
        }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Site { get; set; }

        [DataMember]
        public List<string> Zorgs { get; set; }

        [DataMember]
        public SystemStateAlertLevel AlertLevel { get; set; }

        public bool Equals(ZcmTrafficLightInfoVisualObject other)
        {
            // String == compares by value and treats two null descriptions as equal.
            return other != null && Description == other.Description;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ZcmTrafficLightInfoVisualObject);
        }

        public override int GetHashCode()
        {
            return Description.EnumerableGetHashCode();
        }

        public override string ToString()
        {
            return $"Description={Description.ListAsString()}";
        }
    }
}
