/*
 * Adds a portgroup key to the network entity record. Everything else, including the untyped config
 * object, is passed unchanged to NetworkEntityInformation.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    public class DistributedVirtualPortgroupEntityInformation : NetworkEntityInformation
    {
        public string Key { get; private set; }

        public DistributedVirtualPortgroupEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, object config, string key) : base(mor, parentFolder, parent, name, config)
        {
            Key = key;
        }
    }
}
