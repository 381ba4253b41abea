/*
 * Immutable data-contract carrier for an organization's identifier, name, CRM identifier, contact
 * info and preseed folder; the constructor stores each argument as given with no checks. It
 * defines no Equals, so instances compare by reference.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;

namespace ZcmCommon.VisualObject
{

	[DataContract]
	[Serializable]
	public class IxdavanOrganizationPropertiesVisualObject
    {
        [DataMember]
        public IxdavanOrganizationIdentifier Identifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string CrmIdentifier { get; private set; }

        [DataMember]
        public ContactInfoVisualObject ContactInfo { get; private set; }

        [DataMember]
        public string PreseedFolder { get; private set; }

        public IxdavanOrganizationPropertiesVisualObject(IxdavanOrganizationIdentifier identifier, string name, string crmIdentifier,
            ContactInfoVisualObject contactInfo, string preseedFolder)
        {
            this.Identifier = identifier;
            this.Name = name;
            this.CrmIdentifier = crmIdentifier;
            this.ContactInfo = contactInfo;
            this.PreseedFolder = preseedFolder;
        }

        /// <summary>
        /// Produces a one-line bracketed dump of all five properties; a null property prints as
        /// empty text, since string.Format writes null arguments as empty strings.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "[IxdavanOrganizationPropertiesVisualObject: SiteIdentifier={0} Name={1} CrmIdentifier={2} ContactInfo={3} PreseedFolder={4}]",
                this.Identifier, this.Name, this.CrmIdentifier, this.ContactInfo, this.PreseedFolder);
        }

    }
}
