/*
 * Carries the list-row view of one cloud site as a serializable data contract whose sixteen values
 * are set only through the constructor. Compared with CloudSitePropertiesVisualObject, it adds the
 * site identifier, edit and remove flags, an organization count, a version and a connection
 * description. It also holds ContactInfo directly rather than ContactInfoVisualObject.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Common.RolesAndPermissions;
    using Ixdavan.Zalrolin.Common;
    using Ixdavan.Zalrolin.Common.SiteControl;

    [Serializable]
    [DataContract]
    public class CloudSiteSummaryVisualObject
    {
        [DataMember]
        public SiteIdentifier SiteIdentifier { get; private set; }

        [DataMember]
        public string HostName { get; private set; }

        [DataMember]
        public int Port { get; private set; }

        [DataMember]
        public string SiteName { get; private set; }

        [DataMember]
        public bool IsEditEnabled { get; private set; }

        [DataMember]
        public bool IsRemoveEnabled { get; private set; }

        [DataMember]
        public bool IsConnected { get; private set; }

        [DataMember]
        public CloudSiteType CloudSiteType { get; private set; }

        [DataMember]
        public int OrganizationCount { get; private set; }

        [DataMember]
        public string GuiUrl { get; private set; }

        [DataMember]
        public IxdavanVersion IxdavanVersion { get; private set; }
        
        /// <summary>
        /// Typed as ContactInfo from the imported namespaces, not the ContactInfoVisualObject used
        /// by CloudSitePropertiesVisualObject.
        /// </summary>
        [DataMember]
        public ContactInfo ContactInfo { get; private set; }

        [DataMember]
        public string GuiHost { get; private set; }

        [DataMember]
        public int GuiPort { get; private set; }

        [DataMember]
        public SessionIdentifier SessionIdentifier { get; private set; }

        [DataMember]
        public string ZalrolinConnectionDescription { get; private set; }

        /// <summary>
        /// Assigns the sixteen arguments one to one in parameter order, without validation.
        /// organizationCount is stored as given and is not derived from any list here.
        /// </summary>
        public CloudSiteSummaryVisualObject(
            SiteIdentifier siteIdentifier, 
            string hostName, 
            int port, 
            string siteName, 
            bool isEditEnabled, 
            bool isRemoveEnabled, 
            bool isConnected, 
            CloudSiteType cloudSiteType, 
            int organizationCount, 
            string guiUrl, 
            IxdavanVersion ixdavanVersion,
            ContactInfo contactInfo,
            string guiHost, 
            int guiPort, 
            SessionIdentifier sessionIdentifier, 
            string zalrolinConnectionDescription)
        {
            SiteIdentifier = siteIdentifier;
            HostName = hostName;
            Port = port;
            SiteName = siteName;
            IsEditEnabled = isEditEnabled;
            IsRemoveEnabled = isRemoveEnabled;
            IsConnected = isConnected;
            CloudSiteType = cloudSiteType;
            OrganizationCount = organizationCount;
            GuiUrl = guiUrl;
            IxdavanVersion = ixdavanVersion;
            ContactInfo = contactInfo;
            GuiHost = guiHost;
            GuiPort = guiPort;
            SessionIdentifier = sessionIdentifier;
            ZalrolinConnectionDescription = zalrolinConnectionDescription;
        }

        public override string ToString()
        {
            // Formats twelve of the sixteen values, leaving out ContactInfo, GuiHost, GuiPort and
            // SessionIdentifier, and shows IxdavanVersion under the label Version. The separators
            // change from spaces to commas after SiteName, so any reader of this text must expect
            // both.
            return string.Format(
                "[CloudSiteSummaryVisualObject: SiteIdentifier={0} HostName={1} Port={2} SiteName={3} IsEditEnabled={4}, IsRemoveEnabled={5}, IsConnected={6}, CloudSiteType={7}, OrganizationCount={8}, GuiUrl={9}, Version={10}, ZalrolinConnectionDescription={11}]",
                SiteIdentifier,
                HostName,
                Port,
                SiteName,
                IsEditEnabled,
                IsRemoveEnabled,
                IsConnected,
                CloudSiteType,
                OrganizationCount,
                GuiUrl,
                IxdavanVersion, 
                ZalrolinConnectionDescription);
        }
    }
}
