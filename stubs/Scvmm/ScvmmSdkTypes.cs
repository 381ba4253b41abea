// Stand-in for the types of the SCVMM SDK (Microsoft.SystemCenter.VirtualMachineManager, the System Center
// Virtual Machine Manager client assemblies) and of the ScvmmBasics data contracts that 019 names: a job
// (Task) of the server, its audit records, and the server's record of a virtual machine (VMInfo).
using System;
using System.Collections.Generic;

namespace Microsoft.SystemCenter.VirtualMachineManager
{
    /// <summary>
    /// A job of the SCVMM server: what it did, to which object, and how it ended.
    /// </summary>
    [Serializable]
    public class Task
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Running, Completed, Failed or Canceled.
        /// </summary>
        public string Status { get; set; }

        public string ResultObjectID { get; set; }

        public DateTime StartTime { get; set; }
    }

    /// <summary>
    /// A change a job made to an object.
    /// </summary>
    [Serializable]
    public class AuditRecord
    {
    }
}

namespace ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement
{
}

namespace ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts
{
    /// <summary>
    /// The SCVMM server's record of a virtual machine.
    /// </summary>
    [Serializable]
    public class VMInfo
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string HostName { get; set; }

        /// <summary>
        /// Running, PowerOff, Saved or Paused.
        /// </summary>
        public string Status { get; set; }

        public string OperatingSystem { get; set; }

        public string IPAddress { get; set; }

        public bool HasIntegrationServices { get; set; }

        /// <summary>
        /// The VM starts with its host.
        /// </summary>
        public bool AutoStart { get; set; }

        public bool MarkedForNetworkCollection { get; set; }

        public List<VirtualDiskDrive> Disks { get; set; } = new List<VirtualDiskDrive>();

        public List<VirtualNetworkAdapter> NetworkAdapters { get; set; } = new List<VirtualNetworkAdapter>();
    }

    /// <summary>
    /// A virtual hard disk file attached to a VM at a bus and LUN.
    /// </summary>
    [Serializable]
    public class VirtualDiskDrive
    {
        public string Path { get; set; }

        public uint Bus { get; set; }

        public uint Lun { get; set; }

        public bool IsDynamic { get; set; }
    }

    /// <summary>
    /// A network adapter of a VM.
    /// </summary>
    [Serializable]
    public class VirtualNetworkAdapter
    {
        public string MacAddress { get; set; }

        public string NetworkName { get; set; }
    }
}
