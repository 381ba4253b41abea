/*
 * Holds one vApp's details: the constructor passes the reference, folder, resource pool and name
 * to BasicEntityInformation and keeps the vApp-specific values in properties that only this class
 * can set.
 */
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    /// <summary>
    /// vApp record: its resource pool, resource and vApp configuration, owner, parent vApp and the
    /// VM folder it was found under.
    /// </summary>
    public class VAppEntityInformation : BasicEntityInformation
    {
        public ResourceConfigSpec Config { get; private set; }
        public VAppConfigInfo VAppConfig { get; private set; }
        public ManagedObjectReference Owner { get; private set; }
        public ManagedObjectReference ParentVApp { get; private set; }
        public ManagedObjectReference VmFolder { get; private set; }

        /// <summary>
        /// The resource pool fills the base constructor's third argument, the slot where
        /// NetworkEntityInformation passes its parent.
        /// </summary>
        public VAppEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference resourcePool,
            string name, ResourceConfigSpec config, VAppConfigInfo vAppConfig,
            ManagedObjectReference owner, ManagedObjectReference parentVApp, ManagedObjectReference vmFolder) :
            base(mor, parentFolder, resourcePool, name)
        {
            // Arguments are stored as given with no null checks, so any property may be null.
            Config = config;
            VAppConfig = vAppConfig;
            Owner = owner;
            ParentVApp = parentVApp;
            VmFolder = vmFolder;
        }
    }
}
