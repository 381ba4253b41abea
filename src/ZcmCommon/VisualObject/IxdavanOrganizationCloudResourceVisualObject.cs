/*
 * Carries one organization cloud resource to the screen: a datastore, resource pool, network, VCD
 * organization, VDC or backup repository, together with its site, cloud site and its VM and
 * storage limits. Each public constructor first runs the private constructor, which fills the
 * shared fields. It then sets one identifier (the VDC-with-organization form sets two) and tags
 * the object with the matching ResourceType. GetAppropriateIdentifier reads ResourceType back to
 * choose which identifier ToString prints. Equality compares every field, including all six
 * identifier slots, while the hash leaves MaskedName out, so equal objects still hash alike.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.Zcm;
using Ixdavan.Zalrolin.Common.Org;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class IxdavanOrganizationCloudResourceVisualObject : IEquatable<IxdavanOrganizationCloudResourceVisualObject>
    {
        /// <summary>
        /// Datastore form; the chained private constructor runs first, so the shared fields and the
        /// masked-name fallback are already in place when the identifier and type are set here.
        /// </summary>
        public IxdavanOrganizationCloudResourceVisualObject(DatastoreIdentifier datastoreIdentifier, String maskedName,
            String resourceName, SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType, String cloudSiteName,
            uint maxVirtualMachines, uint maxStorageInGB)
            : this(maskedName, resourceName, siteIdentifier, cloudSiteType, cloudSiteName, maxVirtualMachines,
                maxStorageInGB)
        {
            DatastoreIdentifier = datastoreIdentifier;
            ResourceType = ResourceType.Datastore;
        }

        /// <summary>
        /// Resource pool form; only ResourcePoolIdentifier is filled, and the other identifier
        /// slots keep their default null.
        /// </summary>
        public IxdavanOrganizationCloudResourceVisualObject(ResourcePoolIdentifier resourcePoolIdentifier,
            String maskedName, String resourceName,
            SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType, String cloudSiteName, uint maxVirtualMachines,
            uint maxStorageInGB)
            : this(maskedName, resourceName, siteIdentifier, cloudSiteType, cloudSiteName, maxVirtualMachines,
                maxStorageInGB)
        {
            ResourcePoolIdentifier = resourcePoolIdentifier;
            ResourceType = ResourceType.ResourcePool;

        }

        public IxdavanOrganizationCloudResourceVisualObject(NetworkIdentifier networkIdentifier, String maskedName,
            String resourceName,
            SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType, String cloudSiteName, uint maxVirtualMachines,
            uint maxStorageInGB)
            : this(maskedName, resourceName, siteIdentifier, cloudSiteType, cloudSiteName, maxVirtualMachines,
                maxStorageInGB)
        {
            NetworkIdentifier = networkIdentifier;
            ResourceType = ResourceType.Network;
        }

        /// <summary>
        /// VCD organization form takes no site: it passes null as SiteIdentifier, so SiteIdentifier
        /// is null on every object built this way.
        /// </summary>
        public IxdavanOrganizationCloudResourceVisualObject(VCDOrganizationIdentifier vcdOrganizationIdentifier,
            String maskedName, String resourceName, CloudSiteType cloudSiteType, String cloudSiteName,
            uint maxVirtualMachines, uint maxStorageInGB)
            : this(maskedName, resourceName, null, cloudSiteType, cloudSiteName, maxVirtualMachines, maxStorageInGB)
        {
            VCDOrganizationIdentifier = vcdOrganizationIdentifier;
            ResourceType = ResourceType.VCDOrganization;
        }

        /// <summary>
        /// VDC form that also records the owning VCD organization identifier; it chains to the VDC
        /// constructor below, so ResourceType stays VDC and GetAppropriateIdentifier returns the
        /// VDC identifier, not the organization one.
        /// </summary>
        public IxdavanOrganizationCloudResourceVisualObject(VCDVirtualDatacenterIdentifier vcdVirtualDatacenterIdentifier,
            VCDOrganizationIdentifier vcdOrganizationIdentifier, String maskedName, String resourceName,
            SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType, String cloudSiteName, uint maxVirtualMachines,
            uint maxStorageInGB, string ownerVCDOrgName)
            : this(vcdVirtualDatacenterIdentifier, maskedName, resourceName, siteIdentifier, cloudSiteType,
                cloudSiteName, maxVirtualMachines, maxStorageInGB, ownerVCDOrgName)
        {
            VCDOrganizationIdentifier = vcdOrganizationIdentifier;
        }

        /// <summary>
        /// Sets ResourceType to VDC and keeps ownerVCDOrgName, which is serialized but takes no
        /// part in Equals, GetHashCode or ToString.
        /// </summary>
        public IxdavanOrganizationCloudResourceVisualObject(VCDVirtualDatacenterIdentifier vcdVirtualDatacenterIdentifier,
            String maskedName, String resourceName, SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType,
            String cloudSiteName, uint maxVirtualMachines, uint maxStorageInGB, string ownerVCDOrgName)
            : this(maskedName, resourceName, siteIdentifier, cloudSiteType, cloudSiteName, maxVirtualMachines,
                maxStorageInGB)
        {
            VCDVirtualDatacenterIdentifier = vcdVirtualDatacenterIdentifier;
            OwnerVCDOrgName = ownerVCDOrgName;
            ResourceType = ResourceType.VDC;
        }

        /// <summary>
        /// Shared by every public constructor; it fills the fields common to all resource types and
        /// leaves ResourceType and the identifiers to the caller.
        /// </summary>
        private IxdavanOrganizationCloudResourceVisualObject(String maskedName, String resourceName,
            SiteIdentifier siteIdentifier,
            CloudSiteType cloudSiteType, String cloudSiteName, uint maxVirtualMachines, uint maxStorageInGB)
        {
            MaskedName = maskedName;
            ResourceName = resourceName;

            // The check runs before the fallback below, which copies ResourceName into MaskedName.
            ExtendedDiagnostics.AssertNotNull(ResourceName, "resource name must be provided");

            // A masked name equal to ResourceConfiguration.UnconfiguredMaskedName means none was
            // configured, so the real resource name is shown instead; any other value is kept as
            // given.
            if (MaskedName == ResourceConfiguration.UnconfiguredMaskedName)
            {
                MaskedName = ResourceName;
            }

            SiteIdentifier = siteIdentifier;
            CloudSiteType = cloudSiteType;
            CloudSiteName = cloudSiteName;
            MaxVirtualMachines = maxVirtualMachines;
            MaxStorageInGB = maxStorageInGB;
        }

        public IxdavanOrganizationCloudResourceVisualObject(RepositoryIdentifier repositoryIdentifier,
            string maskedName, string resourceName,
            SiteIdentifier siteIdentifier, CloudSiteType cloudSiteType, string cloudSiteName, uint maxVirtualMachines,
            uint maxStorageInGB)
             : this(maskedName, resourceName, siteIdentifier, cloudSiteType, cloudSiteName, maxVirtualMachines,
                maxStorageInGB)
        {
            BackupTargetIdentifier = repositoryIdentifier;
            ResourceType = ResourceType.BackupTarget;
        }

        /// <summary>
        /// Set by each public constructor after the private one has run; it decides which
        /// identifier GetAppropriateIdentifier returns.
        /// </summary>
        [DataMember]
        public ResourceType ResourceType { get; private set; }

        [DataMember]
        public DatastoreIdentifier DatastoreIdentifier { get; private set; }

        [DataMember]
        public NetworkIdentifier NetworkIdentifier { get; private set; }

        [DataMember]
        public ResourcePoolIdentifier ResourcePoolIdentifier { get; private set; }

        [DataMember]
        public VCDOrganizationIdentifier VCDOrganizationIdentifier { get; private set; }

        [DataMember]
        public VCDVirtualDatacenterIdentifier VCDVirtualDatacenterIdentifier { get; private set; }

        [DataMember]
        public RepositoryIdentifier BackupTargetIdentifier { get; private set; }        

        [DataMember]
        public string MaskedName { get; private set; }

        [DataMember]
        public string ResourceName { get; private set; }

        [DataMember]
        public SiteIdentifier SiteIdentifier { get; private set; }

        [DataMember]
        public CloudSiteType CloudSiteType { get; private set; }

        [DataMember]
        public string CloudSiteName { get; private set; }

        [DataMember]
        public UInt32 MaxVirtualMachines { get; private set; }

        [DataMember]
        public UInt32 MaxStorageInGB { get; private set; }

        [DataMember]
        public String OwnerVCDOrgName { get; private set; }

        /// <summary>
        /// Maps ResourceType to the identifier its constructor filled, e.g. a VCDOrganization
        /// object yields VCDOrganizationIdentifier. It returns object because the identifier types
        /// differ, and its result is used only in ToString.
        /// </summary>
        private object GetAppropriateIdentifier()
        {
            switch (ResourceType)
            {
                case ResourceType.Datastore:
                    return DatastoreIdentifier;
                case ResourceType.ResourcePool:
                    return ResourcePoolIdentifier;
                case ResourceType.Network:
                    return NetworkIdentifier;
                case ResourceType.VCDOrganization:
                    return VCDOrganizationIdentifier;
                case ResourceType.VDC:
                    return VCDVirtualDatacenterIdentifier;
                case ResourceType.BackupTarget:
                    return BackupTargetIdentifier;
                // Any ResourceType value outside the six cases gives null, which the interpolated
                // string in ToString renders as empty.
                default:
                    return null;
            }
        }

        public override String ToString()
        {
            // The ResourceName label shows MaskedName, which equals ResourceName when no mask was
            // configured because of the constructor fallback.
            return
                $"[IxdavanOrganizationCloudResourceVisualObject: ResourceIdentifier={GetAppropriateIdentifier()} ResourceName={MaskedName} ResourceType={ResourceType} SiteIdentifier={SiteIdentifier} CloudSiteType={CloudSiteType} CloudSiteName={CloudSiteName} MaxVirtualMachines={MaxVirtualMachines} MaxStorageInGB={MaxStorageInGB}]";
        }

        public bool Equals(IxdavanOrganizationCloudResourceVisualObject other)
        {
            // Both objects must agree on every identifier slot, not just the one ResourceType
            // selects, so a VDC object carrying an owning organization identifier differs from one
            // without it.
            return other != null && MaskedName.Equals(other.MaskedName) && ResourceType.Equals(other.ResourceType) &&
                   SiteIdentifier.SafeEquals(other.SiteIdentifier) && CloudSiteType.Equals(other.CloudSiteType) &&
                   CloudSiteName.Equals(other.CloudSiteName) && MaxVirtualMachines.Equals(other.MaxVirtualMachines) &&
                   MaxStorageInGB.Equals(other.MaxStorageInGB) &&
                   DatastoreIdentifier.SafeEquals(other.DatastoreIdentifier) &&
                   NetworkIdentifier.SafeEquals(other.NetworkIdentifier) &&
                   ResourcePoolIdentifier.SafeEquals(other.ResourcePoolIdentifier) &&
                   VCDOrganizationIdentifier.SafeEquals(other.VCDOrganizationIdentifier) &&
                   VCDVirtualDatacenterIdentifier.SafeEquals(other.VCDVirtualDatacenterIdentifier) &&
                   BackupTargetIdentifier.SafeEquals(other.BackupTargetIdentifier);
        }

        public override bool Equals(object obj)
        {
            // A null or differently typed argument fails the is test and returns false before the
            // cast.
            if (!(obj is IxdavanOrganizationCloudResourceVisualObject))
            {
                return false;
            }

            return Equals(obj as IxdavanOrganizationCloudResourceVisualObject);
        }

        public override int GetHashCode()
        {
            // XOR of the same fields Equals compares, minus MaskedName, so objects that differ
            // only in masked name collide, but equal objects always hash alike. XOR also cancels
            // equal parts: with MaxVirtualMachines 10 and MaxStorageInGB 10, both hash to 10 and
            // together contribute 10 ^ 10 = 0.
            return ResourceType.GetHashCode() ^ SiteIdentifier.SafeGetHashCode() ^ CloudSiteType.GetHashCode() ^
                   CloudSiteName.GetHashCode() ^ MaxVirtualMachines.GetHashCode() ^ MaxStorageInGB.GetHashCode() ^
                   DatastoreIdentifier.SafeGetHashCode() ^ NetworkIdentifier.SafeGetHashCode() ^
                   ResourcePoolIdentifier.SafeGetHashCode() ^ VCDOrganizationIdentifier.SafeGetHashCode() ^
                   VCDVirtualDatacenterIdentifier.SafeGetHashCode() ^ BackupTargetIdentifier.SafeGetHashCode();
        }
    }
}
