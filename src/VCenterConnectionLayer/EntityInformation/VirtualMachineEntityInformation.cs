/*
 * Holds a virtual machine's runtime, summary, configuration, guest, uuid and file layout data,
 * plus a resource configuration reference, next to the identity fields the base class keeps.
 */
using Ixdavan.Zalrolin.Common;
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    /// <summary>
    /// Virtual machine record; Config and Uuids are null for a VM the server gave no configuration
    /// or no uuids for.
    /// </summary>
    public class VirtualMachineEntityInformation : BasicEntityInformation
    {
        public VirtualMachineRuntimeInfo Runtime { get; private set; }
        public VirtualMachineSummary Summary { get; private set; }
        public VirtualMachineConfigInfo Config { get; private set; }
        public GuestInfo Guest { get; private set; }
        public VMUuids Uuids { get; private set; }
        public VirtualMachineFileLayoutEx LayoutEx { get; private set; }
        public ManagedObjectReference ResourceConfig { get; private set; }

        /// <summary>
        /// The resource pool is handed to the base class as the parent, so a VM's base parent is
        /// its resource pool, not its folder. Every other argument is stored as given, null
        /// included.
        /// </summary>
        public VirtualMachineEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference resourcePool,
            string name, VirtualMachineRuntimeInfo runtime, VirtualMachineSummary summary,
            VirtualMachineConfigInfo config, GuestInfo guest, VMUuids uuids,
            VirtualMachineFileLayoutEx layoutEx, ManagedObjectReference resourceConfig) :
            base(mor, parentFolder, resourcePool, name)
        {
            Runtime = runtime;
            Summary = summary;
            Config = config;
            Guest = guest;
            Uuids = uuids;
            LayoutEx = layoutEx;
            ResourceConfig = resourceConfig;
        }
    }
}
