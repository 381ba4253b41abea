/*
 * Groups a cloud site's identifier, its properties and the summaries of its organizations into one
 * serializable data contract. The organization list is captured once, at construction.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ixdavan.Infra;
    using Ixdavan.Zalrolin.Common.SiteControl;

    [Serializable]
    [DataContract]
    public class CloudSiteVisualObject
    {
        [DataMember]
        public SiteIdentifier Identifier { get; private set; }
        
        [DataMember]
        public CloudSitePropertiesVisualObject Properties { get; private set; }

        [DataMember]
        public List<IxdavanOrganizationSummaryVisualObject> Organizations { get; private set; }

        public CloudSiteVisualObject(SiteIdentifier siteIdentifier, CloudSitePropertiesVisualObject proterties,
            IEnumerable<IxdavanOrganizationSummaryVisualObject> organizations)
        {
            Identifier = siteIdentifier;
            Properties = proterties;
            // ToList copies the sequence into a new list, so later changes to the source are not
            // seen and a lazy query is evaluated exactly once, here. A null organizations argument
            // makes ToList throw ArgumentNullException.
            Organizations = organizations.ToList();
        }

        public override string ToString()
        {            
            return string.Format("[CloudSiteVisualObject: SiteIdentifier={0} Properties={1} Organizations={2}]", 
                Identifier, Properties, Utils.ListAsString(Organizations, ", "));
        }
    }
}
