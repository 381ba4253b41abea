/*
 * Serializable, immutable snapshot of one alert as sent over data contracts: level, type, affected
 * entities, site, protection groups and orgs, timing, flags, host, dismissal state and help id.
 * The constructor checks four required arguments and stores every value as given. Equals and
 * GetHashCode both cover all fifteen properties, so equal snapshots always hash the same.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace ZcmCommon.SystemState
{
    [DataContract]
    [Serializable]
    public class ZcmAlertInfo : IEquatable<ZcmAlertInfo>
	{
        [DataMember]
		public SystemStateAlertLevel AlertLevel { get; private set; }
        
        [DataMember]
		public FailedEntityType AlertType { get; private set; }
        
        [DataMember]
		public string PrimaryAffectedEntity { get; private set; }
        
        [DataMember]
		public string SecondaryAffectedEntity { get; private set; }
       
        [DataMember]
		public string Description { get; private set; }
        
        [DataMember]
		public AlertEntity AlertEntity { get; private set; }
		
        [DataMember]
		public DateTime StartTime { get; private set; }
        
        [DataMember]
		public SiteIdentifier AffectedSiteIdentifier { get; private set; }
        
        [DataMember]
		public List<ProtectionGroupIdentifier> AffectedPGs { get; private set; }

        [DataMember]
        public List<AlertAffectedOrg> AffectedOrg { get; private set; }

        [DataMember]
        public string Id { get; private set; }

		/// <summary>
		/// Members without an Order value are serialized first, alphabetically; members with Order
		/// follow in ascending Order, so EffectFlags is written after Id.
		/// </summary>
		[DataMember(Order = 2)]
		public AlertEffectFlag EffectFlags { get; private set; }

		[DataMember(Order = 3)]
		public HostIdentifier HostId { get; private set; }

		[DataMember(Order = 4)]
		public bool IsDismissed { get; private set; }

		/// <summary>
		/// Shares Order 4 with IsDismissed; ties are broken alphabetically, so AlertHelpId is
		/// written before IsDismissed.
		/// </summary>
		[DataMember(Order = 4)]
		public AlertHelpId AlertHelpId { get; private set; }

		public ZcmAlertInfo(SystemStateAlertLevel alertLevel, string description, AlertEntity alertEntity,
			DateTime startTime, SiteIdentifier affectedSiteIdentifier, List<ProtectionGroupIdentifier> affectedProtectionGroups,
			string id, FailedEntityType alertType, string primaryAffectedEntity, string secondaryAffectedEntity,
			AlertEffectFlag flags, HostIdentifier hostId, bool isDismissed, AlertHelpId alertHelpId, List<AlertAffectedOrg> affectedOrg)
        {
			// Only these four arguments are asserted non-null; Equals relies on that for
			// Description, AffectedSiteIdentifier and Id, whose Equals it calls directly.
			ExtendedDiagnostics.AssertNotNull(description, "description");
			ExtendedDiagnostics.AssertNotNull(affectedSiteIdentifier, "affectedSiteIdentifier");
			ExtendedDiagnostics.AssertNotNull(affectedProtectionGroups, "affectedProtectionGroups");
			ExtendedDiagnostics.AssertNotNull(id, "id");

	        this.AlertLevel = alertLevel;
			this.Description = description;
			this.AlertEntity = alertEntity;
			this.StartTime = startTime;
			this.AffectedSiteIdentifier = affectedSiteIdentifier;
			// Stores the caller's list instance rather than a copy, so later changes to that list
			// show up in this object and in its equality and hash.
			this.AffectedPGs = affectedProtectionGroups;
			this.AffectedOrg = affectedOrg;
			this.Id = id;
	        this.AlertType = alertType;
	        this.PrimaryAffectedEntity = primaryAffectedEntity;
	        this.SecondaryAffectedEntity = secondaryAffectedEntity;
			this.EffectFlags = flags;
			this.HostId = hostId;
			this.IsDismissed = isDismissed;
	        this.AlertHelpId = alertHelpId;
		}

		public bool Equals(ZcmAlertInfo other)
		{
			if (other == null)
			{
				return false;
			}

			// Lists are compared with EqualityUtil.EqualLists rather than by reference. StartTime
			// uses DateTime equality, which compares ticks only, so two times with the same ticks
			// but different Kind are equal.
			return this.AlertLevel.Equals(other.AlertLevel) && this.AlertType.Equals(other.AlertType) &&
				   Ixdavan.Infra.EqualityUtil.SafeEquals(this.PrimaryAffectedEntity, other.PrimaryAffectedEntity) &&
				   Ixdavan.Infra.EqualityUtil.SafeEquals(this.SecondaryAffectedEntity, other.SecondaryAffectedEntity) && this.Description.Equals(other.Description) && this.AlertEntity.Equals(other.AlertEntity) &&
				   this.StartTime.Equals(other.StartTime) && this.AffectedSiteIdentifier.Equals(other.AffectedSiteIdentifier) && 
				   Ixdavan.Infra.EqualityUtil.EqualLists(this.AffectedPGs, other.AffectedPGs) && this.Id.Equals(other.Id) &&
				   this.EffectFlags.Equals(other.EffectFlags) && Ixdavan.Infra.EqualityUtil.SafeEquals(this.HostId, other.HostId) &&
				   this.IsDismissed.Equals(other.IsDismissed) && Ixdavan.Infra.EqualityUtil.SafeEquals(this.AlertHelpId , other.AlertHelpId) && Ixdavan.Infra.EqualityUtil.EqualLists(this.AffectedOrg, other.AffectedOrg);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ZcmAlertInfo);
		}

		public override int GetHashCode()
		{
			// XOR of all fifteen hashes, where the bool member contributes 1 for true and 0 for
			// false. Values that repeat across members can cancel; this only raises collisions and
			// never breaks the rule that equal objects hash the same.
			return	AlertLevel.GetHashCode() ^ 
					AlertType.GetHashCode() ^
					PrimaryAffectedEntity.SafeGetHashCode() ^
                    SecondaryAffectedEntity.SafeGetHashCode() ^
					Description.SafeGetHashCode() ^
					AlertEntity.SafeGetHashCode() ^
					StartTime.GetHashCode() ^
					AffectedSiteIdentifier.SafeGetHashCode() ^
					Ixdavan.Infra.Utils.EnumerableGetHashCode(AffectedPGs) ^
					Id.SafeGetHashCode() ^
					EffectFlags.GetHashCode() ^
					HostId.SafeGetHashCode() ^
					IsDismissed.GetHashCode() ^
					AlertHelpId.SafeGetHashCode() ^
					Ixdavan.Infra.Utils.EnumerableGetHashCode(AffectedOrg);
		}
    }
}
