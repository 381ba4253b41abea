/*
 * Carries a customer site's identifier and display name to the screen; both are set once by the
 * constructor and only read afterwards, and ToString prints both. No equality is defined, so
 * comparisons fall back to reference identity.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class IxdavanOrganizationCustomerSiteVisualObject
    {
        public IxdavanOrganizationCustomerSiteVisualObject(SiteIdentifier identifier, String name)
        {
            CustomerSiteIdentifier = identifier;
            Name = name;
        }

        [DataMember]
        public SiteIdentifier CustomerSiteIdentifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        public override String ToString()
        {
            return $"[IxdavanOrganizationCustomerSiteVisualObject: CustomerSiteIdentifier={CustomerSiteIdentifier} Name={Name}]";
        }
    }
}
