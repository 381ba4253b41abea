/*
 * Extends the basic entity record with a compute resource's related object references: arrays of
 * hosts, datastores and networks, plus single references to its resource pool and environment
 * browser. The constructor forwards the identity values to BasicEntityInformation and stores the
 * arrays as given, so callers share the same array instances and a null array stays null.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    public class ComputeResourceEntityInformation : BasicEntityInformation
    {
        public ManagedObjectReference[] Hosts { get; private set; }

        public ManagedObjectReference[] Datastores { get; private set; }

        public ManagedObjectReference[] Networks { get; private set; }

        public ManagedObjectReference ResourcePool { get; private set; }

        public ManagedObjectReference EnvironmentBrowser { get; private set; }

        public ComputeResourceEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, ManagedObjectReference[] hosts, ManagedObjectReference[] datastores,
            ManagedObjectReference[] networks, ManagedObjectReference resourcePool,
            ManagedObjectReference environmentBrowser) :
            base(mor, parentFolder, parent, name)
        {
            Hosts = hosts;
            Datastores = datastores;
            Networks = networks;
            ResourcePool = resourcePool;
            EnvironmentBrowser = environmentBrowser;
        }
    }
}
