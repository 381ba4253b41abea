/*
 * Collects string constants so callers refer to operations by symbol instead of literal text. Most
 * of them are vSphere API method names for virtual machine operations such as migrate, relocate,
 * clone, snapshot and power-on. The last two contain spaces and do not follow that method-name
 * pattern.
 */
namespace VCenterConnectionLayer.EntityInformation
{
    public class ManagedObjectMethods
    {
        public const string Migrate = "MigrateVM_Task";
        public const string Relocate = "RelocateVM_Task";
        public const string Delete = "Destroy_Task";
        public const string RemoveFromInventory = "UnregisterVM";
        public const string TakeSnapshot = "CreateSnapshot_Task";
        public const string RemoveAllSnapshots = "RemoveAllSnapshots_Task";
        public const string RevertCurrentSnapshot = "RevertToCurrentSnapshot_Task";
        public const string CloneVM = "CloneVM_Task";
        public const string PowerOnVmTask = "PowerOnVM_Task";
        public const string IxdavanReason = "Ixdavan Reason";
        public const string IxdavanSource = "Ixdavan Source";
    }
}
