/*
 * Immutable data-contract row describing one organization for a summary list: identifier, name,
 * CRM identifier, cloud and customer site counts, and whether edit and remove are enabled. The
 * constructor stores values unchecked. Equality and hashing both cover all seven properties, so
 * equal rows can be deduplicated or used as keys.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;

namespace ZcmCommon.VisualObject
{
	[DataContract]
	[Serializable]
    public class IxdavanOrganizationSummaryVisualObject : IEquatable<IxdavanOrganizationSummaryVisualObject>
    {
        [DataMember]
        public IxdavanOrganizationIdentifier Identifier { get; private set; }

        [DataMember]
        public string OrganizationName{ get; private set; }

        [DataMember]
        public string CrmIdentifier{ get; private set; }

        [DataMember]
        public int NumberOfCloudSites { get; private set; }

        [DataMember]
        public int NumberOfCustomerSites { get; private set; }

        [DataMember]
        public bool IsEditEnabled { get; private set; }

        [DataMember]
        public bool IsRemovedEnabled { get; private set; }

        public IxdavanOrganizationSummaryVisualObject(
            IxdavanOrganizationIdentifier identifier,
            string organizationName , string crmIdentifier, int numberOfCloudSites, int numberOfCustomerSites,
            bool isEditEnabled, bool isRemovedEnabled)
        {
            this.Identifier = identifier;
            this.OrganizationName = organizationName;
            this.CrmIdentifier = crmIdentifier;
            this.NumberOfCloudSites = numberOfCloudSites;
            this.NumberOfCustomerSites = numberOfCustomerSites;
            this.IsEditEnabled = isEditEnabled;
            this.IsRemovedEnabled = isRemovedEnabled;
        }

        public bool Equals(IxdavanOrganizationSummaryVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Identifier is compared with a direct Equals call and so must be non-null on this
            // instance; the two strings go through SafeEquals, and counts and flags compare by
            // value.
            return this.Identifier.Equals(other.Identifier) &&
				   EqualityUtil.SafeEquals(this.OrganizationName, other.OrganizationName) &&
				   EqualityUtil.SafeEquals(this.CrmIdentifier, other.CrmIdentifier) &&
                   this.NumberOfCloudSites.Equals(other.NumberOfCloudSites) &&
                   this.NumberOfCustomerSites.Equals(other.NumberOfCustomerSites) &&
                   this.IsEditEnabled.Equals(other.IsEditEnabled) &&
                   this.IsRemovedEnabled.Equals(other.IsRemovedEnabled);
        }

		public override bool Equals(object obj)
		{
			return Equals(obj as IxdavanOrganizationSummaryVisualObject);
		}

		public override int GetHashCode()
		{
            // XOR of seven hashes, where an int hashes to its own value and a bool to 1 or 0. For
            // example, 3 cloud sites and 3 customer sites give 3 ^ 3 = 0, and edit and remove both
            // true give 1 ^ 1 = 0, the same as both false. Such collisions only cost lookup speed,
            // since Equals still checks each field.
            return (this.Identifier.GetHashCode() ^
					this.OrganizationName.SafeGetHashCode() ^
					this.CrmIdentifier.SafeGetHashCode() ^
                    this.NumberOfCloudSites.GetHashCode() ^
				    this.NumberOfCustomerSites.GetHashCode() ^
                    this.IsEditEnabled.GetHashCode() ^
                    this.IsRemovedEnabled.GetHashCode());
		}

        /// <summary>
        /// Lists all seven properties in constructor order inside brackets.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "[IxdavanOrganizationSummaryVisualObject: Identifier={0} OrganizationName={1} CrmIdentifier={2} NumberOfCloudSites={3} NumberOfCustomerSites={4} IsEditEnabled={5} IsRemovedEnabled={6}]",
                this.Identifier, this.OrganizationName, this.CrmIdentifier, this.NumberOfCloudSites, this.NumberOfCustomerSites, this.IsEditEnabled,
                this.IsRemovedEnabled);
        }
    }
}
