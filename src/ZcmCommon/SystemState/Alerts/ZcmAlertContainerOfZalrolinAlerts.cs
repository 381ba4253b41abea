/*
 * Wraps one ZalrolinAlertGroup as a ZcmAlert: the constructor stores the group, and each
 * overridden property reads through to it, so the container holds no alert data of its own. Level,
 * affected groups, affected orgs and site name fall back to Passive, empty lists or an empty
 * string when the group is null; the remaining getters read the group directly. Equality compares
 * only the wrapped groups.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace ZcmCommon.SystemState.Alerts
{
	public class ZcmAlertContainerOfZalrolinAlerts: ZcmAlert
	{
		public override bool Equals(object obj)
		{
			return Equals(obj as ZcmAlertContainerOfZalrolinAlerts);
		}

		/// <summary>
		/// Routes through the private typed overload; any other ZcmAlert subclass casts to null and
		/// so compares unequal.
		/// </summary>
		public override bool Equals(ZcmAlert other)
		{
			return Equals(other as ZcmAlertContainerOfZalrolinAlerts);
		}

		public ZcmAlertContainerOfZalrolinAlerts(ZalrolinAlertGroup zalrolinAlertGroup)
		{
			GroupOfInternalZalrolinActiveAlert = zalrolinAlertGroup;
		}

		public override AlertKey AlertKey => GroupOfInternalZalrolinActiveAlert.Key;

		public override SystemStateAlertLevel AlertLevel
		{
			get
			{
				if (GroupOfInternalZalrolinActiveAlert == null)
				{
					return SystemStateAlertLevel.Passive;
				}

				return GroupOfInternalZalrolinActiveAlert.AlertLevel;
			}
		}

		public override string Description
		{
			get
			{
				return GroupOfInternalZalrolinActiveAlert.Description;
			}
			// Writes are ignored; the value always comes from the group.
			protected set {}
		}

		/// <summary>
		/// Only the getter is overridden, so a list assigned through the inherited setter is stored
		/// in the base field but not returned here.
		/// </summary>
		[DataMember]
		public override List<ProtectionGroupIdentifier> AffectedPGs
		{
			get
			{
				if (GroupOfInternalZalrolinActiveAlert == null)
				{
					return new List<ProtectionGroupIdentifier>();
				}

				return GroupOfInternalZalrolinActiveAlert.AffectedPgs;
			}
		}

	    [DataMember]
	    public override List<AlertAffectedOrg> AffectedOrgs
	    {
	        get
	        {
	            if (GroupOfInternalZalrolinActiveAlert == null)
	            {
	                return new List<AlertAffectedOrg>();
	            }

	            return GroupOfInternalZalrolinActiveAlert.AffectedOrgs;
	        }
	    }

	    private bool Equals(ZcmAlertContainerOfZalrolinAlerts other)
		{
			if (other == null)
			{
				return false;
			}
			return GroupOfInternalZalrolinActiveAlert.Equals(other.GroupOfInternalZalrolinActiveAlert);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() * 397 ^ GroupOfInternalZalrolinActiveAlert.SafeGetHashCode();
		}

		public override string SiteName
		{
			get
			{
				if (GroupOfInternalZalrolinActiveAlert == null)
				{
					return string.Empty;
				}

				return GroupOfInternalZalrolinActiveAlert.OwningSiteName;
			}
		}

		public override string HelpId
		{
			get
			{
				return GroupOfInternalZalrolinActiveAlert.AlertHelpIdStr;
			}
		}

		public override AlertEntity AlertEntity
		{
			get { return GroupOfInternalZalrolinActiveAlert.AlertEntity; }
		}
	}
}
