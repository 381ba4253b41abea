/*
 * Represents an opaque network with no fields of its own; it only forwards identity and config to
 * NetworkEntityInformation.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    public class OpaqueNetworkEntityInformation : NetworkEntityInformation
    {
        public OpaqueNetworkEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, object config) : base(mor, parentFolder, parent, name, config)
        {
        }
    }
}
