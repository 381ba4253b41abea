/*
 * Declares what the site does on one SCVMM server: VMs are addressed by VMIdentifier, hosts by
 * HostIdentifier, and disks either by SpecificDisk or by their controller and unit. Many members
 * keep vCenter-shaped parameters such as datacenters, resource pools, vApps, folders and initial
 * reflection contexts; in ScvmmProxy most of these are ignored, or serve only to check that the VM
 * or host exists. The interface imposes no order of calls. ScvmmProxy can be used from
 * construction on, and its Start only logs.
 */
using System;
using System.Collections.Generic;
using Ixdavan.HyperVAgent.Service;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.HypervisorServices.InitialReflectionContext;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;

namespace Ixdavan.Zalrolin.ScvmmServices.Interfaces
{
    /// <summary>
    /// An SCVMM server, as the site commands it: its hosts and VMs, their disks and reflection, and
    /// the agent services of its hosts. Disposing disconnects it.
    /// </summary>
    public interface IScvmmProxy : IDisposable
    {
        /// <summary>
        /// In ScvmmProxy this never throws: it answers false once the proxy is disposed, or when
        /// reading the server version fails.
        /// </summary>
        bool IsConnected();

        VmVolumeData[] GetVMVolumes(VMIdentifier vmIdentifier);

        /// <summary>
        /// The disk is matched by path. In ScvmmProxy, a path the VM does not have throws instead
        /// of returning null.
        /// </summary>
        VmVolumeData GetVMVolumeDataForSpecificDisk(VMIdentifier vmIdentifier, SpecificDisk specificDisk);

        VmVolumeDataExtended[] GetVMVolumesExtended(VMIdentifier vmIdentifier);

        HostIdentifier GetVMHost(VMIdentifier vm);

        /// <summary>
        /// In ScvmmProxy nothing is created on the server; after checking that the host exists, an
        /// identifier is built from the parent folder, or else the host, and the folder name.
        /// </summary>
        FolderIdentifier GetOrCreateVmFolder(HostIdentifier hostIdentifier, string folderName, FolderIdentifier parentFolder = null);

        SpecificDisk MoveVolume(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter);

        SpecificDisk MoveVolume(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter);

        /// <summary>
        /// The lenient forms accept a source file that is already gone. They return the target when
        /// it exists and null otherwise, so a move repeated after it succeeded does not fail.
        /// </summary>
        SpecificDisk MoveVolumeLenient(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter);

        SpecificDisk MoveVolumeLenient(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter);

        DatacenterFolderReflection GetHypervisorReflection(IInitialReflectionContext initialReflectionContext = null);

        GuestOperatingSystem GetVmGuestOs(VMIdentifier vmIdentifier);

        void EnableVMDeletion(VMIdentifier vmIdentifier);

        IEnumerable<HostReflection> GetAllHostReflections();

        bool IsHypervisorToolsInstalled(VMIdentifier vmIdentifier);

        void Start();

        VMIdentifier CreateVMFromTemplate(HostIdentifier hostIdentifier, string importedVMName, string sourceTemplateFilePath, string newVmName, string vmDestinationPath);

        void InitializeAgentWcfService(IHyperVWcfAgentService agentSiteService, IHostScriptPolicy policy, string appName = null);

        void InitializeAgentWebApiService(IHyperVWebApiAgentService agentSiteService, IHostScriptPolicy policy, string appName = null);

        void RefreshVirtualMachine(VMIdentifier vmIdentifier);

        /// <summary>
        /// With no attachment info, ScvmmProxy picks the lowest free unit on controller 0 and
        /// attaches a non-dynamic drive.
        /// </summary>
        VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, long sizeInLb = 0);

        VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, DiskAttachmentInfo diskAttachmentInfo, long sizeInLb = 0);

        VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, long sizeInKb, bool thinProvisioned);

        VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, long sizeInKb, bool thinProvisioned);

        /// <summary>
        /// ScvmmProxy uses deviceName and lunIdentifier only in its log. It returns the controller
        /// and unit it was given.
        /// </summary>
        VMVolumeInfo CreateDiskOnDevice(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, string deviceName, LunIdentifier lunIdentifier, long sizeInKb);

        /// <summary>
        /// In ScvmmProxy the vApp and resource pool moves only check that the VM exists and log;
        /// the VM is not moved.
        /// </summary>
        void MoveVMIntoVApp(VAppIdentifier vAppIdentifier, VMIdentifier vmIdentifier);

        void MoveVMIntoHost(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier);

        void MoveVMIntoResourcePool(ResourcePoolIdentifier resourcePoolIdentifier, VMIdentifier vmIdentifier);

        void MoveVmIntoRootResourcePool(BaseComputeResourceIdentifier computeResourceIdentifier, VMIdentifier vmIdentifier);

        HypervisorVersion GetHypervisorVersion();

        void StartVM(VMIdentifier vmIdentifier);

        /// <summary>
        /// Groups start from the lowest order value to the highest, one VM at a time. VMs that
        /// share an order value start in the dictionary's enumeration order.
        /// </summary>
        void StartVMsWithOrder(IDictionary<VMIdentifier, IntermediateEntityStartOrder> startOrderPerVm);

        void StopVM(VMIdentifier vmIdentifier);

        void ResetVM(VMIdentifier vmIdentifier);

        /// <summary>
        /// When forced, VMs still running at the timeout are stopped. Otherwise the call throws and
        /// lists them. The three-argument form is the unforced one.
        /// </summary>
        void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval, bool forceShutdown);

        void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval);

        void SetAutoPowerOn(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier);

        VMVolumeInfo GetVolumeInfo(VMIdentifier vmIdentifier, SpecificDisk volume);

        long GetDiskSizeInKB(VMIdentifier vmIdentifier, SpecificDisk disk);

        long GetFileSizeInBytes(SpecificDisk disk);

        /// <summary>
        /// With failIfVMDoesntExist false, a VM that does not exist is silently skipped.
        /// </summary>
        void DestroyVM(VMIdentifier vmIdentifier, bool failIfVMDoesntExist);

        string GetVMName(VMIdentifier vmIdentifier);

        VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool isThinProvisioning, int timeoutMs = 0);

        VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool addManagedBy, bool isThinProvisioning, int timeoutMs = 0);

        string GetIPAddress(VMIdentifier vmIdentifier);

        bool IsVMExists(VMIdentifier vmIdentifier);

        bool IsVMOn(VMIdentifier vmIdentifier);

        bool IsVMOff(VMIdentifier vmIdentifier);

        bool IsVmSuspended(VMIdentifier vmIdentifier);

        /// <summary>
        /// The OrDefault forms return null when no disk sits at that controller and unit; the plain
        /// forms throw instead.
        /// </summary>
        SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams);

        SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams);

        /// <summary>
        /// The attachment info is reduced to its controller and unit numbers, then looked up the
        /// same way as DiskLocationParams.
        /// </summary>
        SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo);

        SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo);

        void ChangeVirtualMachineIpByScript(VMIdentifier vmIdentifier, string changeIpPackageFile);

        void RenameVM(VMIdentifier vmId, string vmNewName);

        VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, IEnumerable<HostReflection> hostReflections, VCenterInitialReflectionContext initialReflectionContext);

        VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, VCenterInitialReflectionContext initialReflectionContext);

        VirtualMachineReflection GetVmReflection(VMIdentifier vmIdentifier);

        /// <summary>
        /// ScvmmProxy ignores every argument but the VM identifier and returns the same as
        /// GetVmReflection.
        /// </summary>
        VirtualMachineReflection GetVmReflectionSingleQuery(VMIdentifier vmIdentifier, FolderIdentifier parentFolder, Func<string, DatastoreIdentifier> datastoreNameToIdConvertor, string previousKnownGuestComputerName);

        Dictionary<VMIdentifier, List<VNicReflection>> GetNicReflectionsForAllVms();

        /// <summary>
        /// Gives the number of the product's running server tasks that were cancelled.
        /// </summary>
        int CleanUpZalrolinTasks();

        string GetVCenterIP();

        List<VNicReflection> GetVNicsReflections(VMIdentifier vmIdentifier);

        IEnumerable<string> GetHostMacAddresses(HostIdentifier hostId);

        void MarkVmForNetworkCollection(VMIdentifier vmIdentifier);

        string VerifySingleDriver(HostIdentifier host);
    }
}
