/*
 * Describes a resource pool: its child pools, its resource configuration and its virtual machines.
 * It passes null as the parent folder to the base record, so ParentFolder is always null for this
 * type.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    public class ResourcePoolEntityInformation : BasicEntityInformation
    {
        public ManagedObjectReference[] ResourcePools { get; private set; }

        public ResourceConfigSpec Config { get; private set; }

        public ManagedObjectReference[] VMs { get; private set; }

        public ResourcePoolEntityInformation(ManagedObjectReference mor, ManagedObjectReference parent, string name,
            ManagedObjectReference[] resourcePools, ResourceConfigSpec config, ManagedObjectReference[] vms) :
            base(mor, null, parent, name)
        {
            ResourcePools = resourcePools;
            Config = config;
            VMs = vms;
        }
    }
}
