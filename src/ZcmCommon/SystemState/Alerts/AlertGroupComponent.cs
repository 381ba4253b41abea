/*
 * Pairs a site identifier with one alert record and gives the pair value equality, so two
 * instances built from equal parts compare and hash alike and can be matched in sets or
 * dictionaries.
 */
using System;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Zcm.Interfaces;

namespace ZcmCommon.SystemState.Alerts
{
	public class AlertGroupComponent: IEquatable<AlertGroupComponent>
	{
		public SiteIdentifier SiteIdentifier { get; private set; }

        public ZalrolinAlertDTO ZalrolinAlertDto { get; }

        public AlertGroupComponent(SiteIdentifier siteIdentifier, ZalrolinAlertDTO zalrolinAlertDto)
		{
			SiteIdentifier = siteIdentifier;
		    ZalrolinAlertDto = zalrolinAlertDto;
		}

		public bool Equals(AlertGroupComponent other)
		{
			if (other == null)
			{
				return false;
			}

			return EqualityUtil.SafeEquals(SiteIdentifier, other.SiteIdentifier) && EqualityUtil.SafeEquals(ZalrolinAlertDto, other.ZalrolinAlertDto);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as AlertGroupComponent);
		}

		/// <summary>
		/// Combines both members by XOR. These are the same two members Equals compares, so equal
		/// instances always produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SiteIdentifier.SafeGetHashCode() ^ ZalrolinAlertDto.SafeGetHashCode();
		}
	}
}
