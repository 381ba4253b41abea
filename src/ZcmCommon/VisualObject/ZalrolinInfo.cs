/*
 * Immutable data-contract description of one site: identity and display name, connection host and
 * port, GUI endpoint, session, product version, site and hypervisor type, VCD and public cloud
 * flags, license data and access code. The constructor stores every argument without checks.
 * Equality, hashing and ToString each cover only part of these members, so adding or removing a
 * member may need matching edits in all three.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Common.RolesAndPermissions;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Licensing;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;

namespace ZcmCommon.VisualObject
{
	[DataContract]
	[Serializable]
    public class ZalrolinInfo :IEquatable<ZalrolinInfo>
    {
        [DataMember]
        public SiteIdentifier SiteIdentifier { get; private set; }
        
        [DataMember]
        public string DisplayName { get; private set; }

        [DataMember]
        public string HostName { get; private set; }
        
        [DataMember]
        public int Port { get; private set; }
        
        [DataMember]
        public ContactInfo ContactInfo { get; private set; }
        
        [DataMember]
        public string GuiUrl { get; private set; }
        
        [DataMember]
        public string GuiHost { get; private set; }
        
        [DataMember]
        public int GuiPort { get; private set; }
        
        [DataMember]
        public SessionIdentifier SessionIdentifier { get; private set; }
        
        [DataMember]
		public IxdavanVersion IxdavanVersion { get; private set; }

        [DataMember]
        public SiteType SiteType { get; private set; }

		[DataMember]
        public HypervisorType SiteHypervisorType { get; private set; }

        [DataMember]
        public bool IsSiteVCD { get; private set; }	       

		/// <summary>
		/// Serialized, but left out of Equals and GetHashCode, unlike IsSiteVCD.
		/// </summary>
		[DataMember]
		public PublicCloudType PublicCloudType { get; private set; }

		[DataMember]
        public string HashedLicense { get; private set; }

		[DataMember]
        public License LicenseInfo { get; private set; }

        /// <summary>
        /// Serialized as a data member, but takes no part in equality, hashing or ToString.
        /// </summary>
        [DataMember]
        public string AccessCode { get; private set; }

        /// <summary>
        /// Parameter order differs from property order: sessionIdentifier comes before guiHost and
        /// guiPort, so positional callers must follow this signature rather than the property
        /// layout.
        /// </summary>
        public ZalrolinInfo(SiteIdentifier siteIdentifier, string displayName, 
            string hostName, int port, 
            ContactInfo contactInfo, string guiUrl, SessionIdentifier
            sessionIdentifier, string guiHost, int guiPort, IxdavanVersion ixdavanVersion,
            SiteType siteType, HypervisorType siteHypervisorType, bool isSiteVCD, PublicCloudType publicCloudType,
            string hashedLicense, License licenseInfo, string accessCode )
        {
            this.SiteIdentifier = siteIdentifier;
            this.DisplayName = displayName;
            this.HostName = hostName;
            this.Port = port;
            this.IsSiteVCD = isSiteVCD;
            this.ContactInfo = contactInfo;
            this.GuiUrl = guiUrl;
            this.SessionIdentifier = sessionIdentifier;
            this.GuiHost = guiHost;
            this.GuiPort = guiPort;
            this.IxdavanVersion = ixdavanVersion;
            this.SiteType = siteType;
            this.SiteHypervisorType = siteHypervisorType;
            this.IsSiteVCD = isSiteVCD;
            this.PublicCloudType = publicCloudType;
            this.HashedLicense = hashedLicense;
            this.LicenseInfo = licenseInfo;
            this.AccessCode = accessCode;
        }

        public bool Equals(ZalrolinInfo other)
        {
            if (other == null)
            {
                return false;
            }

		    // Compares fifteen members through SafeEquals; PublicCloudType and AccessCode are not
		    // compared, so two instances differing only in those are equal.
		    return EqualityUtil.SafeEquals(this.SiteIdentifier, other.SiteIdentifier) &&
				   EqualityUtil.SafeEquals(this.DisplayName, other.DisplayName) &&
				   EqualityUtil.SafeEquals(this.HostName, other.HostName) &&
				   EqualityUtil.SafeEquals(this.Port, other.Port) &&
				   EqualityUtil.SafeEquals(this.ContactInfo, other.ContactInfo) &&
				   EqualityUtil.SafeEquals(this.GuiUrl, other.GuiUrl) &&
				   EqualityUtil.SafeEquals(this.SessionIdentifier, other.SessionIdentifier) &&
				   EqualityUtil.SafeEquals(this.GuiHost, other.GuiHost) &&
				   EqualityUtil.SafeEquals(this.GuiPort, other.GuiPort) &&
				   EqualityUtil.SafeEquals(this.IxdavanVersion, other.IxdavanVersion) &&
				   EqualityUtil.SafeEquals(this.SiteType, other.SiteType) &&
				   EqualityUtil.SafeEquals(this.SiteHypervisorType, other.SiteHypervisorType) &&
				   EqualityUtil.SafeEquals(this.IsSiteVCD, other.IsSiteVCD) &&
				   EqualityUtil.SafeEquals(this.HashedLicense, other.HashedLicense) &&
				   EqualityUtil.SafeEquals(this.LicenseInfo, other.LicenseInfo);
		}

        public override bool Equals(object obj)
        {
            return Equals(obj as ZalrolinInfo);
        }

		public override int GetHashCode()
		{
			// Hashes the same fifteen members Equals compares, so equal instances hash alike.
			// GetHashCode is called directly on SiteIdentifier, DisplayName, HostName,
			// ContactInfo, HashedLicense and LicenseInfo, so each must be non-null for hashing to
			// succeed; the rest use SafeGetHashCode.
			return (this.SiteIdentifier.GetHashCode() ^
				this.DisplayName.GetHashCode() ^
				this.HostName.GetHashCode() ^
                this.Port.GetHashCode() ^
				this.ContactInfo.GetHashCode() ^
                this.GuiUrl.SafeGetHashCode() ^
				this.SessionIdentifier.SafeGetHashCode() ^
                this.GuiHost.SafeGetHashCode() ^
				this.GuiPort.SafeGetHashCode() ^
				this.IxdavanVersion.SafeGetHashCode() ^
				this.SiteType.GetHashCode() ^
				this.SiteHypervisorType.GetHashCode() ^
				this.IsSiteVCD.GetHashCode() ^
				this.HashedLicense.GetHashCode() ^
				this.LicenseInfo.GetHashCode()) ;
		}

		public override string ToString()
		{
			// Formats fourteen members; SiteType, SiteHypervisorType and IsSiteVCD print together
			// as one parenthesised, comma-separated group, and PublicCloudType, LicenseInfo and
			// AccessCode are not written. A null IxdavanVersion is replaced by an empty string.
			return string.Format(
				"[SiteIdentifier={0} DisplayName={1} HostName={2} Port={3} ContactInfo={4} GuiUrl={5} SessionIdentifier={6} GuiHost={7} GuiPort={8} Version={9}, SiteType=({10},{11},{12}), , HashedLicense={13}]",
				this.SiteIdentifier, this.DisplayName, this.HostName, this.Port,
				this.ContactInfo, this.GuiUrl, this.SessionIdentifier,
				this.GuiHost, this.GuiPort, (object)this.IxdavanVersion ?? string.Empty,
				this.SiteType, this.SiteHypervisorType, this.IsSiteVCD, this.HashedLicense);
		}
    }
}
