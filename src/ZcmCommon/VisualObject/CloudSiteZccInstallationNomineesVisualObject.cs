/*
 * Bundles a cloud site with the hosts nominated for installation and the route groups that could
 * be chosen, as a serializable data contract. It compares by value, using the site and both lists.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ixdavan.Infra;
    using Ixdavan.Zalrolin.Zcm.Interfaces;

    [Serializable]
    [DataContract]
    public class CloudSiteZccInstallationNomineesVisualObject
    {
        [DataMember]
        public CloudSiteVisualObject CloudSite { get; private set; }
        
        [DataMember]
        public IList<HostCloudConnectorInfoDTO> HostNominees { get; private set; }
        
        [DataMember]
        public IList<RouteGroupIdentifierNameDTO> PotentialRouteGroups { get; private set; }

        public CloudSiteZccInstallationNomineesVisualObject(
            CloudSiteVisualObject cloudSiteVisualObject,
            List<HostCloudConnectorInfoDTO> hostNomineees,
            List<RouteGroupIdentifierNameDTO> potentialRouteGroups)
        {
            this.CloudSite = cloudSiteVisualObject;
            // Both lists are kept by reference, not copied. Changes the caller makes to them
            // afterwards therefore alter the results of ToString, Equals and GetHashCode.
            this.HostNominees = hostNomineees;
            this.PotentialRouteGroups = potentialRouteGroups;
        }

        public override string ToString()
        {
            return string.Format("CloudSiteZccInstallationNomineesVisualObject: CloudSite={0} HostNominees={1} PotentialRouteGroups={2} ",
                this.CloudSite, Utils.ListAsString(this.HostNominees, ", "), Utils.ListAsString(this.PotentialRouteGroups, ", "));
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (object.ReferenceEquals(this, obj)) return true;
            // Because of the exact-type test, an instance of a derived type is never equal to this
            // one, even with identical contents.
            if (obj.GetType() != typeof(CloudSiteZccInstallationNomineesVisualObject)) return false;
            return this.Equals((CloudSiteZccInstallationNomineesVisualObject)obj);
        }

        public bool Equals(CloudSiteZccInstallationNomineesVisualObject obj)
        {
            // CloudSiteVisualObject does not override Equals, so the CloudSite comparison is by
            // reference: two bundles with matching lists still differ unless they hold the same
            // CloudSite instance. Both the argument and CloudSite must be non-null here.
            return this.CloudSite.Equals(obj.CloudSite) &&
                EqualityUtil.EqualLists(this.HostNominees, obj.HostNominees) &&
                EqualityUtil.EqualLists(this.PotentialRouteGroups, obj.PotentialRouteGroups);
        }

        public override int GetHashCode()
        {
            return this.CloudSite.GetHashCode()
                ^ Utils.EnumerableGetHashCode(this.HostNominees)
                ^ Utils.EnumerableGetHashCode(this.PotentialRouteGroups);
        }
    }
}
