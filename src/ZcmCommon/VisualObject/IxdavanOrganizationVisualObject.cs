/*
 * Immutable data-contract aggregate for one organization's detail view: its properties and
 * permissions objects, the cloud resources on the two resource lists, its cloud connectors, and
 * three UI enablement flags. The constructor copies each sequence into a new list, so the object
 * does not share lists with the caller. No Equals override exists, so comparison is by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Zcm.Interfaces;

namespace ZcmCommon.VisualObject
{
	[DataContract]
	[Serializable]
    public class IxdavanOrganizationVisualObject
    {
        [DataMember]
        public IxdavanOrganizationPropertiesVisualObject Properties { get; private set; }

        [DataMember]
		public IxdavanOrganizationPermissionsVisualObject Permissions { get; private set; }

        [DataMember]
        public List<IxdavanOrganizationCloudResourceVisualObject> VCCloudResources { get; private set;}

		[DataMember]
        public List<IxdavanOrganizationCloudResourceVisualObject> VCDCloudResources { get; private set;}

        [DataMember]
        public List<CloudConnectorInfoDTO> CloudConnectors { get; private set; }

        [DataMember]
        public bool IsAddConnectorEnabled { get; private set; }

        [DataMember]
        public bool IsVCTabEnabled { get; private set; }

        [DataMember]
        public bool IsVCDTabEnabled { get; private set; }

        public IxdavanOrganizationVisualObject(IxdavanOrganizationPropertiesVisualObject properties, 
            IxdavanOrganizationPermissionsVisualObject permissions, 
            IEnumerable<IxdavanOrganizationCloudResourceVisualObject> vcCloudResources,
            IEnumerable<IxdavanOrganizationCloudResourceVisualObject> vcdCloudResources, 
            IEnumerable<CloudConnectorInfoDTO> cloudConnectors,
            bool isAddConnectorEnabled,
            bool isVCTabEnabled,
            bool isVCDTabEnabled)
        {
            // Properties and Permissions are kept by reference, unlike the lists below.
            this.Properties = properties;
            this.Permissions = permissions;
            // Each List constructor enumerates its source once and throws ArgumentNullException if
            // the sequence is null, so all three sequence arguments must be non-null; an empty
            // sequence gives an empty list.
            this.VCCloudResources = new List<IxdavanOrganizationCloudResourceVisualObject>(vcCloudResources);
            this.VCDCloudResources = new List<IxdavanOrganizationCloudResourceVisualObject>(vcdCloudResources);
            this.CloudConnectors = new List<CloudConnectorInfoDTO>(cloudConnectors);
            this.IsAddConnectorEnabled = isAddConnectorEnabled;
            this.IsVCTabEnabled = isVCTabEnabled;
            this.IsVCDTabEnabled = isVCDTabEnabled;
        }

        /// <summary>
        /// Nested objects print through their own ToString, and each list is flattened into one
        /// string joined with ", " by Utils.ListAsString before formatting.
        /// </summary>
        public override string ToString()
        {
            return String.Format("[IxdavanOrganizationVisualObject: Properties={0} Permissions={1} VCCloudResources={2} VCDCloudResources={3} CloudConnectors={4} IsAddConnectorEnabled={5} IsVCTabEnabled={6} isVCDTabEnabled={7}]", 
                this.Properties, 
                this.Permissions,
                Utils.ListAsString(this.VCCloudResources, ", "),
                Utils.ListAsString(this.VCDCloudResources, ", "),
                Utils.ListAsString(this.CloudConnectors, ", "),
                this.IsAddConnectorEnabled, 
                this.IsVCTabEnabled,
                this.IsVCDTabEnabled);
        }
    }
}
