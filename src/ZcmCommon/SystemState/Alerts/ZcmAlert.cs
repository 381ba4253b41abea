/*
 * Abstract base for ZcmAlert types on the shared alert base keyed by AlertKey. It adds virtual
 * entity, help, site and affected-group properties that subclasses may override to read from an
 * underlying group, and leaves typed equality to each subclass.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Common.Alerts;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace ZcmCommon.SystemState.Alerts
{
	public abstract class ZcmAlert: AlertBase<AlertKey>, IEquatable<ZcmAlert>
	{
		public abstract bool Equals(ZcmAlert other);
		public ZalrolinAlertGroup GroupOfInternalZalrolinActiveAlert { get; protected set; }

		public virtual AlertEntity AlertEntity { get; set; }

		public virtual string HelpId { get; set; }

		public virtual string SiteName { get; set; }

		public virtual List<ProtectionGroupIdentifier> AffectedPGs
		{
			get => m_affectedPGs;
			set => m_affectedPGs = value;
		}

	    public virtual List<AlertAffectedOrg> AffectedOrgs
	    {
	        get => m_affectedOrgs;
	        set => m_affectedOrgs = value;
	    }

	    /// <summary>
	    /// Both backing lists start empty, so the base getters do not return null unless a caller
	    /// assigns null.
	    /// </summary>
	    private List<AlertAffectedOrg > m_affectedOrgs = new List<AlertAffectedOrg>();
		private List<ProtectionGroupIdentifier> m_affectedPGs = new List<ProtectionGroupIdentifier>();
	}
}
