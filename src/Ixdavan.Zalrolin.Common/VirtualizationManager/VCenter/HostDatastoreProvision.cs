using Vim25Api;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A datastore a host can provision on, as its configuration target reports it.
    /// </summary>
    public class HostDatastoreProvision
    {
        public HostDatastoreProvision(ManagedObjectReference datastore, string type, string name, VStorageSupport vStorageSupport)
        {
            Datastore = datastore;
            Type = type;
            Name = name;
            VStorageSupport = vStorageSupport;
        }

        public ManagedObjectReference Datastore { get; private set; }
        public string Type { get; private set; }
        public string Name { get; private set; }
        public VStorageSupport VStorageSupport { get; private set; }
    }
}
