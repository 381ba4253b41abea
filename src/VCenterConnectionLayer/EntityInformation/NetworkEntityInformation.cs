using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    /// <summary>
    /// Network record; Config is the network's configuration object as the server returned it
    /// (a portgroup or switch config, or an opaque network summary).
    /// </summary>
    public class NetworkEntityInformation : BasicEntityInformation
    {
        public object Config { get; private set; }

        public NetworkEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, object config) :
            base(mor, parentFolder, parent, name)
        {
            Config = config;
        }
    }
}
