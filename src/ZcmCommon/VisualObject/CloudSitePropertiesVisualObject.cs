/*
 * Carries the display properties of one cloud site as a serializable data contract: its address,
 * names, contact details, connection state, session and GUI location. Every value is set once by
 * the constructor, and CloudSiteVisualObject holds one of these as its Properties.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Common.RolesAndPermissions;

    [Serializable]
    [DataContract]
    public class CloudSitePropertiesVisualObject
    {
        [DataMember]
        public string HostName { get; private set; }

        [DataMember]
        public int Port { get; private set; }

        [DataMember]
        public string SiteName { get; private set; }

        [DataMember]
        public CloudSiteType CloudSiteType { get; private set; }

        [DataMember]
        public ContactInfoVisualObject ContactInfo { get; private set; }

        [DataMember]
        public bool IsConnected { get; private set; }

        [DataMember]
        public string GuiUrl { get; private set; }

        [DataMember]
        public SessionIdentifier SessionIdentifier { get; private set; }

        [DataMember]
        public string GuiHost { get; private set; }

        [DataMember]
        public int GuiPort { get; private set; }

        /// <summary>
        /// The siteType argument lands in the CloudSiteType property. Nothing is validated, so
        /// ports outside 0–65535 and null strings are kept as given.
        /// </summary>
        public CloudSitePropertiesVisualObject(string hostName, int port, string siteName, CloudSiteType siteType, ContactInfoVisualObject contactInfo, bool isConnected, string guiUrl, SessionIdentifier sessionIdentifier, string guiHost, int guiPort)
        {
            HostName = hostName;
            Port = port;
            SiteName = siteName;
            CloudSiteType = siteType;
            ContactInfo = contactInfo;
            IsConnected = isConnected;
            GuiUrl = guiUrl;
            SessionIdentifier = sessionIdentifier;
            GuiHost = guiHost;
            GuiPort = guiPort;
        }

        public override string ToString()
        {
            // Writes all ten values in declaration order, and ContactInfo is rendered through
            // ContactInfoVisualObject.ToString. Null values come out as empty text, because
            // string.Format formats null arguments that way.
            return string.Format("[CloudSitePropertiesVisualObject: HostName={0} Port={1} SiteName={2} Type={3} ContactInfo={4} IsConnected={5} GuiUrl={6} SessionIdentifier={7} GuiHost={8} GuiPort={9}]", HostName, Port, SiteName, CloudSiteType, ContactInfo, IsConnected, GuiUrl, SessionIdentifier, GuiHost, GuiPort);
        }
    }
}
