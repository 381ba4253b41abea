/*
 * Lists vSphere managed object type names as string constants, one per type, in the form a managed
 * object reference carries them.
 */
namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// The vSphere managed object type names, as a managed object reference carries them.
    /// </summary>
    public static class ManagedObjectType
    {
        /// <summary>
        /// Because these are const, their values are copied into each calling assembly at compile
        /// time, so changing one requires rebuilding those assemblies.
        /// </summary>
        public const string Folder = "Folder";
        public const string Datastore = "Datastore";
        public const string StoragePod = "StoragePod";
        public const string HostSystem = "HostSystem";
        public const string ComputeResource = "ComputeResource";
        public const string ClusterComputeResource = "ClusterComputeResource";
        public const string ResourcePool = "ResourcePool";
        public const string VirtualApp = "VirtualApp";
        public const string Network = "Network";
        public const string OpaqueNetwork = "OpaqueNetwork";
        public const string DistributedVirtualPortgroup = "DistributedVirtualPortgroup";
        /// <summary>
        /// This is a different type name from VmwareDistributedVirtualSwitch below.
        /// </summary>
        public const string DistributedVirtualSwitch = "DistributedVirtualSwitch";
        public const string VmwareDistributedVirtualSwitch = "VmwareDistributedVirtualSwitch";
    }
}
