/*
 * Carries a read-only summary of one organization for data-contract serialization: its identifier,
 * name, CRM identifier and the counts of cloud and customer sites. Every value comes from the
 * constructor, since all setters are private.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;
    using Ixdavan.Zalrolin.Common.Org.Ixdavan;

    [Serializable]
    [DataContract]
    public class CloudSiteOrganizationSummaryVisualObject
    {
        [DataMember]
        public IxdavanOrganizationIdentifier Identifier { get; private set; }

        [DataMember]
        public string OrganizationName { get; private set; }

        [DataMember]
        public string CrmIdentifier { get; private set; }

        [DataMember]
        public int NumberOfCloudSites { get; private set; }

        [DataMember]
        public int NumberOfCustomerSites { get; private set; }

        /// <summary>
        /// Stores each argument unchanged with no checks, so null strings or negative counts pass
        /// straight through.
        /// </summary>
        public CloudSiteOrganizationSummaryVisualObject(IxdavanOrganizationIdentifier identifier, string organizationName, string crmIdentifier, int numberOfCloudSites, int numberOfCustomerSites)
        {
            Identifier = identifier;
            OrganizationName = organizationName;
            CrmIdentifier = crmIdentifier;
            NumberOfCloudSites = numberOfCloudSites;
            NumberOfCustomerSites = numberOfCustomerSites;
        }
    }
}
