/*
 * Holds one alert key's reported data, all set only by the constructor or deserialization, and
 * compares groups by value across all eight stored members, including both lists. GetHashCode XORs
 * hashes of the same eight members, AlertHelpIdStr exposes the help topic's string without being
 * serialized, and ToString renders every member, the lists through a helper, for logs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// The alerts of one key that a site reports, taken together: level, text, help topic and the
    /// protection groups and organizations they touch.
    /// </summary>
    [DataContract, Serializable]
    public class ZalrolinAlertGroup : IEquatable<ZalrolinAlertGroup>
    {
        /// <summary>
        /// The two lists are stored as given, not copied, so later changes the caller makes to them
        /// show up in this group and in its equality and hash.
        /// </summary>
        public ZalrolinAlertGroup(AlertKey key, SystemStateAlertLevel alertLevel, string description, AlertEntity alertEntity,
            AlertHelpId alertHelpId, string owningSiteName, List<ProtectionGroupIdentifier> affectedPgs, List<AlertAffectedOrg> affectedOrgs)
        {
            Key = key;
            AlertLevel = alertLevel;
            Description = description;
            AlertEntity = alertEntity;
            AlertHelpId = alertHelpId;
            OwningSiteName = owningSiteName;
            AffectedPgs = affectedPgs;
            AffectedOrgs = affectedOrgs;
        }

        [DataMember]
        public AlertKey Key { get; private set; }

        [DataMember]
        public SystemStateAlertLevel AlertLevel { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public AlertEntity AlertEntity { get; private set; }

        [DataMember]
        public AlertHelpId AlertHelpId { get; private set; }

        /// <summary>
        /// The help topic as text; null when the group has none.
        /// </summary>
        public string AlertHelpIdStr => AlertHelpId == null ? null : AlertHelpId.Id;

        [DataMember]
        public string OwningSiteName { get; private set; }

        [DataMember]
        public List<ProtectionGroupIdentifier> AffectedPgs { get; private set; }

        [DataMember]
        public List<AlertAffectedOrg> AffectedOrgs { get; private set; }

        public bool Equals(ZalrolinAlertGroup other)
        {
            // AlertLevel and AlertEntity compare with ==, the others through EqualityUtil; a null,
            // or a non-ZalrolinAlertGroup object passed through Equals(object), gives false, and
            // two groups differing only in their affected lists are unequal.
            return other != null && EqualityUtil.SafeEquals(Key, other.Key) && AlertLevel == other.AlertLevel &&
                   EqualityUtil.SafeEquals(Description, other.Description) && AlertEntity == other.AlertEntity &&
                   EqualityUtil.SafeEquals(AlertHelpId, other.AlertHelpId) && EqualityUtil.SafeEquals(OwningSiteName, other.OwningSiteName) &&
                   EqualityUtil.EqualLists(AffectedPgs, other.AffectedPgs) && EqualityUtil.EqualLists(AffectedOrgs, other.AffectedOrgs);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ZalrolinAlertGroup);
        }

        public override int GetHashCode()
        {
            // Combines by XOR the hashes of the same eight members Equals compares, with the lists
            // hashed through Utils.EnumerableGetHashCode.
            return Utils.SafeGetHashCode(Key) ^ AlertLevel.GetHashCode() ^ Utils.SafeGetHashCode(Description) ^ AlertEntity.GetHashCode() ^
                   Utils.SafeGetHashCode(AlertHelpId) ^ Utils.SafeGetHashCode(OwningSiteName) ^
                   Utils.EnumerableGetHashCode(AffectedPgs) ^ Utils.EnumerableGetHashCode(AffectedOrgs);
        }

        public override string ToString()
        {
            // Key and AlertHelpId appear in StringIdentifier's Type(id) form, such as
            // AlertKey(k1), and a null member appears as empty text.
            return $"ZalrolinAlertGroup: Key={Key} AlertLevel={AlertLevel} Description={Description} AlertEntity={AlertEntity} " +
                   $"AlertHelpId={AlertHelpId} OwningSiteName={OwningSiteName} AffectedPgs={Utils.ListAsString(AffectedPgs)} AffectedOrgs={Utils.ListAsString(AffectedOrgs)}";
        }
    }
}
