/*
 * Holds a host's configuration, hardware and runtime data and the references to its VMs,
 * datastores and networks, next to the identity fields the base class keeps.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    /// <summary>
    /// Host record; ConfigInfo may be null when the server did not return it.
    /// </summary>
    public class HostEntityInformation : BasicEntityInformation
    {
        public HostConfigInfo ConfigInfo { get; private set; }
        public ManagedObjectReference[] VMs { get; private set; }
        public ManagedObjectReference[] Datastores { get; private set; }
        public ManagedObjectReference[] Networks { get; private set; }
        public HostHardwareInfo Hardware { get; private set; }
        public HostRuntimeInfo Runtime { get; private set; }

        /// <summary>
        /// Each argument is stored as given, null included. The arrays are kept by reference rather
        /// than copied, and parent goes to the base class.
        /// </summary>
        public HostEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, HostConfigInfo configInfo, ManagedObjectReference[] vms,
            ManagedObjectReference[] datastores, ManagedObjectReference[] networks,
            HostHardwareInfo hardware, HostRuntimeInfo runtime) :
            base(mor, parentFolder, parent, name)
        {
            ConfigInfo = configInfo;
            VMs = vms;
            Datastores = datastores;
            Networks = networks;
            Hardware = hardware;
            Runtime = runtime;
        }
    }
}
