/*
 * Carries one alert row to the alerts screen: its level, affected protection groups and
 * organizations, start time, site, text, identifiers and dismissed state. All values come in
 * through the constructor, and only Level can be changed afterwards. The two lists are compared
 * with EqualityUtil.EqualLists and hashed with EnumerableGetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class ZcmAlertVisualObject : System.IEquatable<ZcmAlertVisualObject>
    {
        /// <summary>
        /// The two lists are stored as passed, not copied, so later changes made by the caller show
        /// up here and alter the hash.
        /// </summary>
        public ZcmAlertVisualObject(SystemStateAlertLevel level, List<ZcmAlertAffectedVPG> entities, DateTime startTime,
            string siteName, string description, string alertEntity, string id, bool isDismissed, string helpId,
            List<AlertAffectedOrg> affectedOrgs)
        {
            Level = level;
            Entities = entities;
            StartTime = startTime;
            SiteName = siteName;
            Description = description;
            AlertEntity = alertEntity;
            Id = id;
            IsDismissed = isDismissed;
            HelpId = helpId;
            AffectedOrgs = affectedOrgs;
        }

        [DataMember]
        public List<AlertAffectedOrg> AffectedOrgs { get; private set; }

        [DataMember]
        public string AlertEntity { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public List<ZcmAlertAffectedVPG> Entities { get; private set; }

        [DataMember]
        public string HelpId { get; private set; }

        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public bool IsDismissed { get; private set; }

        /// <summary>
        /// Unlike the other properties, this has a public setter. Changing Level on an object
        /// already in a hashed collection changes its hash and can make it impossible to find
        /// there.
        /// </summary>
        [DataMember]
        public SystemStateAlertLevel Level { get; set; }

        [DataMember]
        public string SiteName { get; private set; }

        [DataMember]
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// XOR of each field's hash, using SafeGetHashCode for the strings and
        /// EnumerableGetHashCode for the two lists. It covers the same fields as Equals, so equal
        /// alerts hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Level.GetHashCode() ^
                   Entities.EnumerableGetHashCode() ^
                   StartTime.GetHashCode() ^
                   SiteName.SafeGetHashCode() ^
                   Description.SafeGetHashCode() ^
                   AlertEntity.SafeGetHashCode() ^
                   Id.SafeGetHashCode() ^
                   IsDismissed.GetHashCode() ^
                   HelpId.SafeGetHashCode() ^
                   AffectedOrgs.EnumerableGetHashCode();
        }

        /// <summary>
        /// Every field takes part, including StartTime and IsDismissed, so dismissing an alert
        /// makes it unequal to its earlier copy. SiteName, Description, AlertEntity, Id and HelpId
        /// use static string.Equals, so they may be null on either side.
        /// </summary>
        public bool Equals(ZcmAlertVisualObject other)
        {
            return other != null &&
                   Level.Equals(other.Level) &&
                   EqualityUtil.EqualLists(Entities, other.Entities) &&
                   StartTime.Equals(other.StartTime) &&
                   string.Equals(SiteName, other.SiteName) &&
                   string.Equals(Description, other.Description) &&
                   string.Equals(AlertEntity, other.AlertEntity) &&
                   string.Equals(Id, other.Id) &&
                   IsDismissed.Equals(other.IsDismissed) &&
                   string.Equals(HelpId, other.HelpId) &&
                   EqualityUtil.EqualLists(AffectedOrgs, other.AffectedOrgs);
        }

        public override string ToString()
        {
            // Lists are rendered through ListAsString rather than List's default output, which
            // would print only the type name.
            return $"Level={Level} Entities={Entities.ListAsString()} StartTime={StartTime} SiteName={SiteName} Description={Description} AlertEntity={AlertEntity}, Id={Id} IsDismissed={IsDismissed} HelpId={HelpId} AffectedOrgs={AffectedOrgs.ListAsString()}";
        }
    }
}
