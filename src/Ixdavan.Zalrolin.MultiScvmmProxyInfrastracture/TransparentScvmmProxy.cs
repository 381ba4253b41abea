/*
 * Wraps an ScvmmProxy that lives in another application domain behind the IScvmmProxy interface,
 * so the rest of the program can hold it like a local proxy. The constructor asks an
 * IAppDomainWrapper for the inner instance by type name and keeps both references. Each forwarding
 * member then makes exactly one call on m_actualProxy with its arguments unchanged and returns the
 * inner result, with no caching, retries or exception handling in between. The forwarded members
 * cover connection state, starting, VM power and lifecycle, disks and volumes, reflections and
 * agent service setup. A few properties are stored on this wrapper alone and never reach the inner
 * proxy. Dispose, or the finalizer when no Dispose completed, releases the domain wrapper.
 */
using System;
using System.Collections.Generic;
using Microsoft.SystemCenter.VirtualMachineManager;
using ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement;
using ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts;
using Vim25Api;
using Ixdavan.HyperVAgent;
using Ixdavan.HyperVAgent.Service;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.IO.FileSystem;
using Ixdavan.Zalrolin.Common;
using static Ixdavan.Zalrolin.Common.Commands.ExtensionTask;
using Ixdavan.Zalrolin.Common.Events;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.Protection.Types;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor.Jobs;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.HypervisorServices;
using Ixdavan.Zalrolin.HypervisorServices.BootOrder;
using Ixdavan.Zalrolin.HypervisorServices.Connector;
using Ixdavan.Zalrolin.HypervisorServices.InitialReflectionContext;
using Ixdavan.Zalrolin.HypervisorServices.Jobs;
using Ixdavan.Zalrolin.HypervisorServices.LogCollection;
using Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper;
using Ixdavan.Zalrolin.ScvmmServices.FileTransfer;
using Ixdavan.Zalrolin.ScvmmServices.Interfaces;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Interfaces;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.HostExecution;
using Task = Microsoft.SystemCenter.VirtualMachineManager.Task;
using VMInfo = ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts.VMInfo;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    /// <summary>
    /// Implements IScvmmProxy by sending a fixed subset of members to an ScvmmProxy instance that
    /// lives in another application domain. Every other member throws, so callers of this class
    /// must stay within the forwarded members. Each forwarded argument and result crosses the
    /// application-domain boundary, so any type passed through must be able to cross it, either as
    /// serializable or as marshaled by reference.
    /// </summary>
    public class TransparentScvmmProxy : IScvmmProxy
    {
        /// <summary>
        /// Both fields are readonly and assigned only here, so the pairing of domain wrapper and
        /// inner proxy is fixed for the life of this object. The order matters: m_wrappedProxy is
        /// stored before the lookup, so if GetInnerObject throws, the partly built instance still
        /// holds the wrapper. The runtime finalizes such an instance anyway, and its finalizer
        /// calls Dispose on that stored wrapper.
        /// </summary>
        public TransparentScvmmProxy(IAppDomainWrapper wrappedProxy)
        {
            // Kept so that Dispose can release the domain wrapper. m_actualProxy was obtained from
            // it and is not disposed separately.
            m_wrappedProxy = wrappedProxy;
			// The inner instance is looked up by the full type name of ScvmmProxy and used only
			// through IScvmmProxy. Renaming or moving that class changes the lookup string. A null
			// wrappedProxy fails here with a NullReferenceException.
			m_actualProxy = wrappedProxy.GetInnerObject<IScvmmProxy>(typeof(Ixdavan.Zalrolin.ScvmmServices.Scvmm.ScvmmProxy).FullName);
            // Checked once here so that every forwarding member can call m_actualProxy without its
            // own null check.
            ExtendedDiagnostics.AssertNotNull(m_actualProxy, "actual proxy");
        }

        /// <summary>
        /// Returns the same reference the forwarding members use. Calls made on it skip this class
        /// entirely. This class never disposes it directly; only m_wrappedProxy is disposed.
        /// </summary>
        public IScvmmProxy GetInnerProxy()
        {
            // No m_disposed check is made, so this returns the same stored reference even after
            // Dispose has released the domain wrapper it came from.
            return m_actualProxy;
        }

        /// <summary>
        /// Shared by the explicit IDisposable path and the finalizer below. There is no disposing
        /// parameter to tell the two apart, so both do the same single step of releasing
        /// m_wrappedProxy. m_actualProxy is not touched, because it was obtained from that wrapper
        /// and is released with it.
        /// </summary>
        public void Dispose()
        {
            // Repeat calls return here, so the domain wrapper is released at most once after a
            // completed Dispose.
            if (m_disposed)
                return;

            m_wrappedProxy.Dispose();
            // The flag is set only after the wrapper's Dispose returns. If that call throws,
            // m_disposed stays false, and a later Dispose, including the one from the finalizer,
            // tries the release again.
            m_disposed = true;
            // Called after the release so that a disposed instance is not finalized. When Dispose
            // runs from the finalizer, this call has no further effect.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Not forwarded: every call throws NotImplementedException, even though m_actualProxy
        /// implements the same interface member. Code that needs agent alerts through this object
        /// can only reach them on the reference returned by GetInnerProxy.
        /// </summary>
        public KeyValuePair<AgentAlert, Tuple<HostAgentErrorCode, string>>[] GetAgentsAlerts(
            HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Runs on the finalizer thread, so when no explicit Dispose completed, the domain wrapper
        /// is released from that thread at a time the garbage collector chooses rather than at a
        /// point the caller controls.
        /// </summary>
        ~TransparentScvmmProxy()
        {
            // Reached only when no Dispose has completed, because a completed Dispose suppresses
            // finalization.
            Dispose();
        }

        /// <summary>
        /// Handlers attached here are stored on this wrapper only. Nothing passes them to
        /// m_actualProxy, so events raised by the inner proxy in its own domain do not reach
        /// handlers subscribed through this object.
        /// </summary>
        public event EventHandler JobStartEvent;

        /// <summary>
        /// Same arrangement as JobStartEvent: the subscription stays on this object and is not
        /// linked to the inner proxy.
        /// </summary>
        public event EventHandler JobEndEvent;

        /// <summary>
        /// Job tracking is not forwarded: this member and GetJobStatus below throw
        /// NotImplementedException on every call, whatever jobInfo holds.
        /// </summary>
        public bool IsJobStillRunning(HypervisorJobInfo jobInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws MethodNotInUseException rather than the NotImplementedException used by the other
        /// non-forwarded members, so a caller that catches only NotImplementedException does not
        /// catch this one.
        /// </summary>
        public bool CreateGroupRemoveSpec(
                        ClusterGroupInfo[] currentGroups,
                        string groupName,
                        List<ClusterGroupSpec> clusterGroupSpec)
        {
            throw new MethodNotInUseException();
        }

        public HypervisorJobStatus GetJobStatus(HypervisorJobInfo jobInfo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The vApp members from here through the seven-argument CreateEmptyVApp all throw
        /// NotImplementedException. None of them touches m_actualProxy, so a call has no effect in
        /// the other domain; only MoveVMIntoVApp near the end reaches the inner proxy with a
        /// VAppIdentifier.
        /// </summary>
        public void StartVApp(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public void StopVApp(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public VAppIdentifier CreateEmptyVApp(
                        BaseComputeResourceIdentifier computeResourceIdentifier,
                        string name,
                        FolderIdentifier destinationVmFolder,
                        VAppIdentifier destinationVapp,
                        ResourcePoolIdentifier resourcePoolIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both CreateEmptyResourcePool overloads throw, as does DestroyResourcePool, so no pool is
        /// created or removed through this wrapper. Moving a VM into an existing pool with
        /// MoveVMIntoResourcePool or MoveVmIntoRootResourcePool is forwarded.
        /// </summary>
        public ResourcePoolIdentifier CreateEmptyResourcePool(
                        BaseComputeResourceIdentifier computeResourceIdentifier,
                        string name)
        {
            throw new NotImplementedException();
        }

        public void DestroyResourcePool(ResourcePoolIdentifier resourcePoolIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DestroyVApp(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DestroyVAppWithAllVms(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVAppExists(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVAppContainsVM(VAppIdentifier vAppIdentifier, VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVAppEmpty(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public SerializableResourceConfigSpec GetSerializableResourceConfigSpec(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public SerializableVAppConfigInfo GetSerializableVAppConfigInfo(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public SerializableVAppEntityConfig CreateSerializableVAppEntityConfig(
                        VMIdentifier vmIdentifier,
                        IntermediateEntityStartOrder intermediateEntityStartOrder)
        {
            throw new NotImplementedException();
        }

        public void ReplaceVAppEntityConfigForVm(
                        VAppIdentifier vAppIdentifier,
                        SerializableVAppEntityConfig oldVmConf,
                        VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public string GetVAppName(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVAppPowerOnEnabled(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVAppPowerOffEnabled(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public BaseComputeResourceIdentifier GetVAppComputeResource(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public FolderIdentifier GetVAppParentFolder(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public ResourcePoolIdentifier GetVAppParentResourcePool(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public VAppIdentifier GetVMParentVApp(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<VMIdentifier> GetVMsInsideVApp(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public void UpdateVApp(VAppIdentifier vAppIdentifier, VAppConfigSpec vAppConfigSpec)
        {
            throw new NotImplementedException();
        }

        public ResourcePoolIdentifier CreateEmptyResourcePool(
                        BaseComputeResourceIdentifier computeResourceIdentifier,
                        string name,
                        ResourceConfigSpec resourceConfigSpec,
                        ResourcePoolIdentifier parentResourcePoolIdentifier)
        {
            throw new NotImplementedException();
        }

        public VAppIdentifier CreateEmptyVApp(
                        BaseComputeResourceIdentifier computeResourceIdentifier,
                        string name,
                        ResourceConfigSpec resourceConfigSpec,
                        VAppConfigInfo vAppConfigInfo,
                        FolderIdentifier destinationVmFolder,
                        VAppIdentifier destinationVapp,
                        ResourcePoolIdentifier resourcePoolIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The DRS, HA and affinity members from here through DisableDRSAndHA throw.
        /// IsVmDrsOrHaEnabled throws before its out parameter is assigned, so a caller sees only
        /// the exception and never a value for clusterIdentifier.
        /// </summary>
        public void DisableVAppClusterDRS(
                        BaseComputeResourceIdentifier computeResource,
                        ProtectionGroupIdentifier pg,
                        Func<IEnumerable<VMIdentifier>> getVMsFromVAppFunc)
        {
            throw new NotImplementedException();
        }

        public bool IsVmDrsOrHaEnabled(VMIdentifier vmIdentifier, out ClusterIdentifier clusterIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableDrsAndHaAddAffinityRulesToVra(
                        HostIdentifier hostId,
                        ClusterIdentifier clusterIdentifier,
                        VMIdentifier vraIdentifier)
        {
            throw new NotImplementedException();
        }

        public void ClearAffinityRulesForVra(
                        HostIdentifier hostId,
                        ClusterIdentifier clusterIdentifier,
                        VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public void ClearDRSAndHAConfiguration(
                        ClusterConfigInfoEx config,
                        ClusterIdentifier clusterIdentifier,
                        IEnumerable<VMIdentifier> virtualMachines)
        {
            throw new NotImplementedException();
        }

        public void ClearDRSForVAppOnly(
                        ClusterConfigInfoEx config,
                        ClusterIdentifier clusterIdentifier,
                        IEnumerable<KeyValuePair<VMIdentifier, HostIdentifier>> vmsToHosts,
                        ProtectionGroupIdentifier pg)
        {
            throw new NotImplementedException();
        }

        public void DisableDRSAndHA(
                        ClusterConfigInfoEx config,
                        ClusterIdentifier clusterIdentifier,
                        IEnumerable<VMIdentifier> virtualMachines)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Disk removal is not forwarded: DetachDisk and RemoveDisk throw, while both AttachDisk
        /// overloads and both CreateDisk overloads near the end reach m_actualProxy. A disk
        /// attached through this wrapper therefore cannot be detached through the same wrapper.
        /// </summary>
        public void DetachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath)
        {
            throw new NotImplementedException();
        }

        public void RemoveDisk(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Storage DRS settings are not forwarded: this method and the single-datastore variant
        /// below throw regardless of the enable flag, and the disableKeepVMDKsTogether default is
        /// never read.
        /// </summary>
        public void EnableDisableVmStorageDRSInMultipleDatastores(
                        VMIdentifier vm,
                        List<DatastoreIdentifier> datastores,
                        bool enable)
        {
            throw new NotImplementedException();
        }

        public void EnableDisableVmStorageDRSInDatastore(
                        VMIdentifier vm,
                        DatastoreIdentifier dsId,
                        bool enable,
                        bool disableKeepVMDKsTogether = false)
        {
            throw new NotImplementedException();
        }

        public void RemoveManagedByFromVMSpec(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reconfiguration and the two connector notifications below throw, so new virtualization
        /// settings and connector state changes are not passed into the other domain through this
        /// object.
        /// </summary>
        public void ReconfigureHypervisor(Ixdavan.Zalrolin.Common.VirtualizationSettings.IVirtualizationSettings settings)
        {
            throw new NotImplementedException();
        }

        public void ConnectorReconnected()
        {
            throw new NotImplementedException();
        }

        public void ConnectorDisconnected()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Connection state comes only from the inner proxy; this class keeps none.
        /// </summary>
        public bool IsConnected()
        {
            // Each call crosses into the other domain and the result is not cached, so two calls
            // in a row can return different values if the connection changes between them.
            return m_actualProxy.IsConnected();
        }

        /// <summary>
        /// Server identity members from here through GetServerName throw. GetVCenterIP near the end
        /// is the forwarded member that returns a server-level string.
        /// </summary>
        public bool AreCredentialsKnownToBeInvalid()
        {
            throw new NotImplementedException();
        }

        public string GetServerHostname()
        {
            throw new NotImplementedException();
        }

        public ServerIdentifier GetServerIdentifier()
        {
            throw new NotImplementedException();
        }

        public string GetServerName()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Snapshot creation, revert and disabling throw; timeoutInsec is never read.
        /// CreateSnapshot and RemoveSnapshot further down throw as well, so no snapshot member here
        /// reaches the inner proxy.
        /// </summary>
        public VMSnapshotIdentifier CreateVmSnapshot(VMIdentifier vmIdentifier, string snapshotName, int timeoutInsec)
        {
            throw new NotImplementedException();
        }

        public TaskInfoState RevertVmToCurrentSnapshot(
                        VMIdentifier vmIdentifier,
                        string snapshotName,
                        int timeoutInsec)
        {
            throw new NotImplementedException();
        }

        public void DisableSnapshots(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public VmVolumeData[] GetVMVolumes(VMIdentifier vmIdentifier)
        {
        	// Returns the array as it arrives back from the other domain. This class does not
        	// filter it, sort it or check it for null before handing it on.
        	return m_actualProxy.GetVMVolumes(vmIdentifier);
        }

        public VmVolumeData GetVMVolumeDataForSpecificDisk(VMIdentifier vmIdentifier, SpecificDisk specificDisk)
        {
            // A separate inner call, not a search over the result of GetVMVolumes, so what happens
            // when the disk is not on the VM is whatever the inner method defines.
            return m_actualProxy.GetVMVolumeDataForSpecificDisk(vmIdentifier, specificDisk);
        }

        public VmVolumeDataExtended[] GetVMVolumesExtended(VMIdentifier vmIdentifier)
        {
            // Extended volume data is forwarded per VM, while the batch GetMultipleVmsVolumes
            // below throws, so volumes for several VMs need one GetVMVolumes or
            // GetVMVolumesExtended call each.
            return m_actualProxy.GetVMVolumesExtended(vmIdentifier);
        }

        public VmVolumeData[] GetMultipleVmsVolumes(IEnumerable<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// VM sizing and configuration members from here through GetDeviceLunForHost throw. Memory
        /// and configuration are neither read nor changed through this wrapper.
        /// </summary>
        public void SetVMMemoryCapacityMB(VMIdentifier vmIdentifier, long memoryInMB)
        {
            throw new NotImplementedException();
        }

        public long GetVMMemoryCapacityMB(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public VMConfiguration GetVMConfiguration(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public LunIdentifier GetDeviceLunForHost(HostIdentifier host, DeviceIdentifier device)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Snapshot removal and disk inspection members from here through IsThinProvisioned throw,
        /// including both IsDiskExists overloads. The forwarded GetSpecificDisk and
        /// GetSpecificDiskOrDefault overloads near the end take the same DiskLocationParams
        /// argument and do reach the inner proxy.
        /// </summary>
        public void RemoveAllVMSnapshots(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool DoSnapshotsExist(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public void PromoteVmDisks(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public bool IsVmHasSharedDisk(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public bool IsDiskExists(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
            throw new NotImplementedException();
        }

        public bool IsDiskExists(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
            throw new NotImplementedException();
        }

        public bool IsThinProvisioned(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creating a VM without disks throws. The forwarded creation paths are
        /// CreateVMFromTemplate and the two CreateVmFromTemplate overloads further down. The
        /// defaults for requestedNicToActualNic and keepVmUuid have no effect, since the body reads
        /// no parameter.
        /// </summary>
        public VMIdentifier CreateVMWithoutDisks(
                        VMConfiguration configuration,
                        HostIdentifier hostIdentifier,
                        DatastoreIdentifier targetDatastore,
                        VNicManagementSettingsCollection vNicChanges,
                        FolderIdentifier destinationVMFolder,
                        VAppIdentifier vAppIdentifier,
                        ResourcePoolIdentifier resourcePoolIdentifier,
                        CreatedVmType createdVmType, 
                        Dictionary<VNicIdentifier, VNicIdentifier> requestedNicToActualNic = null, 
                        bool keepVmUuid = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// CPU count, boot order, hardware version and guest OS version members from here through
        /// SetGuestOsVersionOfVm throw; GetVmGuestOs further down is the forwarded way to read a
        /// VM's guest OS.
        /// </summary>
        public void SetNumberOfCpusOfVm(VMIdentifier vmIdentifier, int numCpus)
        {
            throw new NotImplementedException();
        }

        public int GetNumberOfCpusOfVm(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void SetVmDeviceBootOrder(
                        VMIdentifier recoveryVmIdentifier,
                        VMIdentifier protectedVmIdentifier,
                        VMConfiguration configuration)
        {
            throw new NotImplementedException();
        }

        public void UpgradeVmHw(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public int GetHwVersion(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void SetGuestOsVersionOfVm(VMIdentifier vmIdentifier, string ixdavanOsId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// VM registration, unregistration and the configuration file path lookups from here
        /// through GetVMsConfigFilePathName throw.
        /// </summary>
        public VMIdentifier RegisterVM(
                        DatastoreIdentifier vmxDatastore,
                        string vmxPath,
                        HostIdentifier host,
                        FolderIdentifier vmFolder,
                        string vmName)
        {
            throw new NotImplementedException();
        }

        public void UnregisterVM(VMIdentifier vm)
        {
            throw new NotImplementedException();
        }

        public string GetVMConfigFilePathName(VMIdentifier vm)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetVMsConfigFilePathName(IEnumerable<VMIdentifier> vms)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Cluster host lists, datastore and host names, host memory and display names from here
        /// through GetDatastoreUuid throw. Host data that is available through this wrapper comes
        /// from GetAllHostReflections.
        /// </summary>
        public List<NamedEntity<HostIdentifier>> GetClusterHostsWithNames(ClusterIdentifier clusterIdentifier)
        {
            throw new NotImplementedException();
        }

        public List<HostIdentifier> GetClusterHosts(ClusterIdentifier clusterIdentifier)
        {
            throw new NotImplementedException();
        }

        public string GetDatastoreName(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public string GetHostName(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public uint GetHostAvailableMemoryMB(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<string> GetHostsDisplayName(IEnumerable<HostIdentifier> hosts)
        {
            throw new NotImplementedException();
        }

        public string GetDatastoreUuid(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Directory and UUID lookups throw. Of the VM location members, only GetVMHost is
        /// forwarded.
        /// </summary>
        public string GetVMDirectory(VMIdentifier vm)
        {
            throw new NotImplementedException();
        }

        public VMUuids GetVMUuids(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public HostIdentifier GetVMHost(VMIdentifier vm)
        {
        	// Only the plain host lookup is forwarded; GetVMHostSafe and the batch GetVMsHosts
        	// next to it throw. What a caller gets for a VM that has no host is therefore whatever
        	// the inner GetVMHost returns or throws, with no alternative form here.
        	return m_actualProxy.GetVMHost(vm);
        }

        public HostIdentifier GetVMHostSafe(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, HostIdentifier> GetVMsHosts(IEnumerable<VMIdentifier> vms)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parent resource pool and parent folder lookups throw; the isGoToVappIfNull default is
        /// never read.
        /// </summary>
        public ResourcePoolIdentifier GetVMParentResourcePool(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public FolderIdentifier GetVMParentFolder(VMIdentifier vm, bool isGoToVappIfNull = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The default parentFolder = null is applied at the call site from the type being called
        /// through. This method always passes its own value on, so a different default declared on
        /// the inner class never takes effect for calls that go through this wrapper.
        /// </summary>
        public FolderIdentifier GetOrCreateVmFolder(
                        HostIdentifier hostIdentifier,
                        string folderName,
                        FolderIdentifier parentFolder = null)
        {
        	// Only this HostIdentifier overload is forwarded; the ClusterIdentifier overload below
        	// throws. Overload resolution by the static type of the first argument therefore
        	// decides whether a call reaches the inner proxy or fails here.
        	return m_actualProxy.GetOrCreateVmFolder(hostIdentifier, folderName, parentFolder);
        }

        public FolderIdentifier GetOrCreateVmFolder(
                        ClusterIdentifier clusterIdentifier,
                        string folderName,
                        FolderIdentifier parentFolder = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creating a vApp from an OVF file throws; timeoutMs and the other parameters are never
        /// read.
        /// </summary>
        public VAppIdentifier CreateVappFromOvf(
                        HostIdentifier hostIdentifier,
                        DatastoreIdentifier datastoreIdentifier,
                        NetworkIdentifier networkIdentifier,
                        string ovfFile,
                        FolderIdentifier folderIdentifier,
                        string newVappName,
                        int timeoutMs = 0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Root folder lookups throw. GetOrCreateVmFolder with a HostIdentifier is the forwarded
        /// member that yields a FolderIdentifier.
        /// </summary>
        public FolderIdentifier GetRootIdentifier()
        {
            throw new NotImplementedException();
        }

        public FolderIdentifier GetRootVmFolderFromHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public SpecificDisk MoveVolume(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
        	// sourceVolume and targetVolume share one type, so swapping them in this call would
        	// still compile and would move in the opposite direction; keep them in the declared
        	// order. The returned SpecificDisk is the inner result as it comes back across the
        	// domain boundary.
        	return m_actualProxy.MoveVolume(sourceVolume, targetVolume, datacenter);
        }

        /// <summary>
        /// Each MoveVolume overload reaches only the matching inner overload. The host-qualified
        /// and unqualified forms are never merged here.
        /// </summary>
        public SpecificDisk MoveVolume(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
        	// datacenter travels alongside hostIdentifier unchanged; this class does not check
        	// that the host belongs to that datacenter.
        	return m_actualProxy.MoveVolume(hostIdentifier, sourceVolume, targetVolume, datacenter);
        }

        /// <summary>
        /// The lenient and strict variants stay separate calls. This class adds no exception
        /// handling, so any failure from the inner call reaches the caller as thrown.
        /// </summary>
        public SpecificDisk MoveVolumeLenient(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
        	return m_actualProxy.MoveVolumeLenient(sourceVolume, targetVolume, datacenter);
        }

        public SpecificDisk MoveVolumeLenient(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
        	// Host-qualified lenient form, returning the inner result unchanged.
        	// MoveVmdkUsingVirtualDiskManagerApi, which has the same three-argument shape as the
        	// unqualified forms, throws instead of forwarding.
        	return m_actualProxy.MoveVolumeLenient(hostIdentifier, sourceVolume, targetVolume, datacenter);
        }

        /// <summary>
        /// File presence checks on a volume from here through IsAnyVolumeFileExists throw.
        /// GetFileSizeInBytes further down is the forwarded member that reads file data for a
        /// SpecificDisk.
        /// </summary>
        public FileInfo[] GetFilesOnDisk(SpecificDisk volume)
        {
            throw new NotImplementedException();
        }

        public bool IsVolumeVmdkFileExists(SpecificDisk volume)
        {
            throw new NotImplementedException();
        }

        public bool IsVolumeFlatVmdkFileExists(SpecificDisk volume)
        {
            throw new NotImplementedException();
        }

        public bool IsAnyVolumeFileExists(SpecificDisk volume)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Folder listing throws for this datastore form, for the host form further down and for
        /// GetFolderContents; extractActualFileSize is never read.
        /// </summary>
        public BasicVmdkFolderContent GetFilesAndSubFoldersInFolder(
                        DatastoreIdentifier datastoreIdentifier,
                        string folderPath,
                        bool extractActualFileSize = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Datacenter lookups, CPU usage and host model queries from here through
        /// IsVMwareToolsInstalled throw. IsVMwareToolsInstalled is not forwarded, while
        /// IsHypervisorToolsInstalled further down is.
        /// </summary>
        public DatacenterIdentifier GetVMDatacenter(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public DatacenterIdentifier GetHostDatacenter(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, int> GetVMsCpuUsageInMHz(IEnumerable<VMIdentifier> vms)
        {
            throw new NotImplementedException();
        }

        public IDictionary<HostIdentifier, string> GetHostsModel(IEnumerable<HostIdentifier> hosts)
        {
            throw new NotImplementedException();
        }

        public IDictionary<HostIdentifier, int> GetHostsCpuUsageInMHz(IEnumerable<HostIdentifier> hosts)
        {
            throw new NotImplementedException();
        }

        public bool IsVMwareToolsInstalled(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Datastore file transfer and file management from here through IsVVolDatastore throw, for
        /// every PutFile and GetFile overload and for PutFiles near the end.
        /// </summary>
        public void PutFile(
                        DatastoreIdentifier dsIdentifier,
                        string remoteFullPath,
                        string localFullPath)
        {
            throw new NotImplementedException();
        }

        public void PutFile(
                        DatastoreIdentifier dsIdentifier,
                        string remoteDirectoryPath,
                        string localDirectoryPath,
                        string fileName)
        {
            throw new NotImplementedException();
        }

        public void GetFile(
                        DatastoreIdentifier dsIdentifier,
                        string remoteFilePath,
                        string localFilePath,
                        string fileName)
        {
            throw new NotImplementedException();
        }

        public void GetFile(
                        DatastoreIdentifier dsIdentifier,
                        string remoteFullPath,
                        string localFullPath)
        {
            throw new NotImplementedException();
        }

        public bool IsFileExists(
                        DatastoreIdentifier datastoreIdentifier,
                        string directory,
                        string filename)
        {
            throw new NotImplementedException();
        }

        public bool IsDirectoryEmpty(DatastoreIdentifier datastoreIdentifier, string vmwareDirectory)
        {
            throw new NotImplementedException();
        }

        public void DeleteFile(DatastoreIdentifier dsIdentifier, string datastorePath)
        {
            throw new NotImplementedException();
        }

        public string GetFullFileOnDatastorePath(DatastoreIdentifier dsIdentifier, string datastorePath)
        {
            throw new NotImplementedException();
        }

        public void DeleteDirectoryAndItsContents(
                        DatacenterIdentifier dcIdentifier,
                        DatastoreIdentifier dsIdentifier,
                        string datastorePath)
        {
            throw new NotImplementedException();
        }

        public bool DeleteDirectoryIfEmpty(DatastoreIdentifier dsIdentifier, string datastorePath)
        {
            throw new NotImplementedException();
        }

        public void DeleteDiskParentFoldersIfEmpty(SpecificDisk disk)
        {
            throw new NotImplementedException();
        }

        public List<string> GetSubFoldersFromFolder(
                        DatastoreIdentifier datastoreIdentifier,
                        string vmwareDirectory)
        {
            throw new NotImplementedException();
        }

        public bool IsVsanDatastore(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVVolDatastore(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Cloning and plugin members throw; timeoutInsec is never read, and IsPluginInstalled
        /// cannot be used to probe state through this wrapper.
        /// </summary>
        public VMIdentifier CloneVM(VMIdentifier vmIdentifier, string newName, int timeoutInsec)
        {
            throw new NotImplementedException();
        }

        public void UnregisterPlugin()
        {
            throw new NotImplementedException();
        }

        public bool IsPluginInstalled()
        {
            throw new NotImplementedException();
        }

        public List<ExtensionEventWithAlarm> GetActiveVcIxdavanAlarmsByEventOn()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Host patching, module options and SSH daemon and firewall settings from here through
        /// SetSshFirewallEnabled throw, so none of them changes host state through this wrapper.
        /// </summary>
        public bool IsIxdavanDriverPatchInsalled(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void InstallPatchFromDatastore(
                        HostIdentifier hostIdentifier,
                        DatastoreIdentifier dsIdentifier,
                        string pathOnDatastore)
        {
            throw new NotImplementedException();
        }

        public void UninstallPatch(HostIdentifier hostIdentifier, string bulletinId)
        {
            throw new NotImplementedException();
        }

        public void UpdateModuleOptionsString(
                        HostIdentifier hostIdentifier,
                        string moduleName,
                        string optionsString)
        {
            throw new NotImplementedException();
        }

        public void SetSshDaemonRunning(HostIdentifier hostIdentifier, string sshServiceName, bool isRunning)
        {
            throw new NotImplementedException();
        }

        public void ChangeSshDaemonPolicy(
                        HostIdentifier hostIdentifier,
                        HostServicePolicy hostServicePolicy)
        {
            throw new NotImplementedException();
        }

        public HostServicePolicy GetSshDaemonPolicy(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void SetSshFirewallEnabled(HostIdentifier hostIdentifier, bool isEnabled)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The same rule applies to initialReflectionContext: a call without the argument reaches
        /// the inner proxy with null.
        /// </summary>
        public DatacenterFolderReflection GetHypervisorReflection(
                        IInitialReflectionContext initialReflectionContext = null)
        {
        	// The whole reflection tree comes from the inner proxy and is returned as received;
        	// this class adds or removes nothing.
        	return m_actualProxy.GetHypervisorReflection(initialReflectionContext);
        }

        /// <summary>
        /// Host hardware, state and datastore capacity queries from here through IsDatastoreUsable
        /// throw. IsHostConnected is not forwarded, although IsConnected for the server connection
        /// is.
        /// </summary>
        public int GetNumOfCPUs(HostIdentifier hostid)
        {
            throw new NotImplementedException();
        }

        public string GetHostCpuDescription(HostIdentifier hostid)
        {
            throw new NotImplementedException();
        }

        public string GetBiosUuid(HostIdentifier hostId)
        {
            throw new NotImplementedException();
        }

        public bool IsHostEsxi(HostIdentifier host)
        {
            throw new NotImplementedException();
        }

        public long? GetSshTimeout(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsHostConnected(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsHostInMaintenanceMode(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public int GetDatastoreUsagePercentage(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public uint GetDatastoreFreeSpaceMb(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public int GetDatastoreVmfsBlockSizeMb(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsDatastoreUsable(DatastoreIdentifier id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before disconnectionReason is assigned, so a caller never sees a value for the
        /// out parameter.
        /// </summary>
        public bool IsVMConnected(VMIdentifier id, out string disconnectionReason)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Name clash checks and existence checks for hosts, datastores and networks throw; VM
        /// existence is forwarded through IsVMExists further down, and the batch AreVMsExist is
        /// not.
        /// </summary>
        public bool DoesClashingNameExistInFolder(FolderIdentifier folderIdentifier, string name)
        {
            throw new NotImplementedException();
        }

        public VMIdentifier GetVMIdentifier(FolderIdentifier folderIdentifier, string vmName)
        {
            throw new NotImplementedException();
        }

        public bool IsHostExists(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsDatastoreExists(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsNetworkExists(NetworkIdentifier networkIdentifier)
        {
            throw new NotImplementedException();
        }

        public Dictionary<VMIdentifier, bool> AreVMsExist(IEnumerable<VMIdentifier> vms)
        {
            throw new NotImplementedException();
        }

        public GuestOperatingSystem GetVmGuestOs(VMIdentifier vmIdentifier)
        {
        	// Read from the inner proxy on every call; nothing is cached here, so a changed guest
        	// OS shows up on the next call.
        	return m_actualProxy.GetVmGuestOs(vmIdentifier);
        }

        /// <summary>
        /// Space usage and the clone, snapshot, migration and deletion controls from here throw,
        /// with one exception: EnableVMDeletion is forwarded while DisableVMDeletion throws.
        /// </summary>
        public long GetVMProvisionedSpaceInBytes(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public long GetVMUsedSpaceInBytes(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableVMClone(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableVMClone(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableVMSnapshot(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableVMSnapshot(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableVMMigration(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableVMMigration(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableVMDeletion(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableVMDeletion(VMIdentifier vmIdentifier)
        {
        	// The only member of the enable and disable group that reaches the inner proxy.
        	// DisableVMDeletion and IsVmDeletionDisabled both throw, so through this wrapper a
        	// caller can call the enable form but neither the disable form nor the check.
        	m_actualProxy.EnableVMDeletion(vmIdentifier);
        }

        /// <summary>
        /// Power-on controls and UnlockVapp throw. StartVM and StartVMsWithOrder near the end are
        /// forwarded independently of these.
        /// </summary>
        public void DisableVMPowerOn(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableVMPowerOn(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void UnlockVapp(VAppIdentifier vAppIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVmDeletionDisabled(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVMMigrationDisabled(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVMDeleteionFromInvoentoryDisabled(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Datastore type, datastore and datacenter inventory, folder moves and the host, cluster
        /// and VM lists from here through GetVMs throw, including both GetDatastoresSummary
        /// overloads.
        /// </summary>
        public string GetDatastoreType(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NamedEntity<DatastoreIdentifier>> GetDatastoresWithNames(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<DatastoreIdentifier> GetDatastores(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public void CraeteDatastoreFolder(DatacenterIdentifier datacenter, string folderName)
        {
            throw new NotImplementedException();
        }

        public void DestroyDatastoreFolder(string folderName)
        {
            throw new NotImplementedException();
        }

        public void MoveDatastoreToFolder(DatastoreIdentifier datastoreIdentifier, string toFolder)
        {
            throw new NotImplementedException();
        }

        public void MoveDatastoreOutOfFolder(DatastoreIdentifier datastoreIdentifier)
        {
            throw new NotImplementedException();
        }

        public Dictionary<DatastoreIdentifier, IxdavanDatastoreSummary> GetDatastoresSummary(
                        DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public Dictionary<DatastoreIdentifier, IxdavanDatastoreSummary> GetDatastoresSummary(
                        IEnumerable<DatastoreIdentifier> datastores)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NamedEntity<DatacenterIdentifier>> GetDatacentersWithNames()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<DatacenterIdentifier> GetDatacenters()
        {
            throw new NotImplementedException();
        }

        public List<NamedEntity<HostIdentifier>> GetStandaloneHostsWithNames(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public List<HostIdentifier> GetStandaloneHosts(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public List<NamedEntity<ClusterIdentifier>> GetClustersWithNames(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public List<ClusterIdentifier> GetClusters(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public List<NamedEntity<VMIdentifier>> GetVMsWithNames(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public List<VMIdentifier> GetVMs(DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<HostReflection> GetAllHostReflections()
        {
        	// The sequence is returned exactly as the inner proxy gives it; this class does not
        	// copy it into a list first. GetHostReflectionWithVms further down, the single-host
        	// form, throws.
        	return m_actualProxy.GetAllHostReflections();
        }

        /// <summary>
        /// API and host version checks, host network lists and network name lookups from here
        /// through both GetNetworksByName overloads throw.
        /// </summary>
        public bool IsApiVersion40()
        {
            throw new NotImplementedException();
        }

        public HostVersion GetHostVersion(HostIdentifier host)
        {
            throw new NotImplementedException();
        }

        public List<NetworkIdentifier> GetHostNetworks(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public string GetNetworkName(NetworkIdentifier networkIdentifier)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NetworkIdentifier> GetNetworksByName(string name)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<NetworkIdentifier> GetNetworksByName(string name, DatacenterIdentifier dcIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Getter-only auto-property with no initializer and no assignment in this class, so it
        /// always reads false here; the inner proxy's value is not consulted.
        /// </summary>
        public bool SupportsReconfigureIpWhenVmIsOn { get; }

        /// <summary>
        /// Guest IP injection and the filter parameters setter throw; the forwarded
        /// ChangeVirtualMachineIpByScript near the end is the member here that takes a VM and
        /// IP-related input.
        /// </summary>
        public void GuestInjectIpOnRunningVm(
                        VMIdentifier vmIdentifier,
                        NetworkSettings networkSettings,
                        HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void SetVslaFilterParameters(
                        VMIdentifier vmIdentifier,
                        int nicIndex,
                        VslaFenceFilterParameters parameters)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// All three MigrateVM overloads throw, including the one with setHighlyAvailable further
        /// down, and so do the storage vMotion members. The MoveVMInto members near the end are the
        /// forwarded ways to relocate a VM.
        /// </summary>
        public void MigrateVM(VMIdentifier vmIdentifier, HostIdentifier destHost)
        {
            throw new NotImplementedException();
        }
        
        public void MigrateVM(VMIdentifier vmIdentifier, HostIdentifier destHost, ResourcePoolIdentifier destResourcePool)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// timeoutInMilliseconds defaults to -1 here, but the body throws without reading it.
        /// </summary>
        public void StorageVMotion(VMIdentifier vmIdentifier, DatastoreIdentifier destDatastoreint, int timeoutInMilliseconds = -1)
        {
            throw new NotImplementedException();
        }

        public void VolumesStorageVmotion(
                        VMIdentifier vmIdentifier,
                        Dictionary<SpecificDisk, DatastoreIdentifier> specificDiskToDatastoreId,
                        ReportTaskInfoFuncType optionalReportTaskInfoFunc = null)
        {
            throw new NotImplementedException();
        }

        public void VolumeStorageVmotion(
                        VMIdentifier vmIdentifier,
                        DatastoreIdentifier destDatastore,
                        SpecificDisk disk,
                        ReportTaskInfoFuncType optionalReportTaskInfoFunc = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Host reboot and shutdown, cluster configuration, compute resource, folder, port, config
        /// info, host placement and server time members from here through GetServerTime throw.
        /// </summary>
        public void RebootHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void ShutdownHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public ClusterConfigInfoEx GetClusterConfiguration(ClusterIdentifier clusterIdentifier)
        {
            throw new NotImplementedException();
        }

        public BaseComputeResourceIdentifier GetVMComputeResource(VMIdentifier vm)
        {
            throw new NotImplementedException();
        }

        public FolderIdentifier GetMainVMFolderOfAnyDatacenter()
        {
            throw new NotImplementedException();
        }

        public string GetVCenterPort()
        {
            throw new NotImplementedException();
        }

        public VirtualMachineConfigInfo GetVirtualMachineConfigInfo(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void MakeSureVmIsOnHost(
                        VMIdentifier vm,
                        HostIdentifier hostIdentifier,
                        ResourcePoolIdentifier resourcePoolIdentifier)
        {
            throw new NotImplementedException();
        }

        public DateTime GetServerTime()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Datastore and storage system refreshes throw, including the async form, whose
        /// completedDelegate is never invoked.
        /// </summary>
        public void RefreshDatastore(DatastoreIdentifier datastoreId)
        {
            throw new NotImplementedException();
        }

        public void RefreshDatastoreStorageInfo(DatastoreIdentifier datastoreId)
        {
            throw new NotImplementedException();
        }

        public void RefreshDatastoreAsync(DatastoreIdentifier datastoreId,
                        RefreshDatastoreCompletedHandler completedDelegate)
        {
            throw new NotImplementedException();
        }

        public void RefreshStorageSystem(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Appliance marking and lookup, plugin URL and the administrator check throw.
        /// </summary>
        public void MarkVMAsIxdavanAppliance(VMIdentifier vmIdentifier, IxdavanApplianceType ixdavanApplianceType)
        {
            throw new NotImplementedException();
        }

        public IxdavanApplianceType GetVMIxdavanApplianceType(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public string GetInstalledPluginUrl()
        {
            throw new NotImplementedException();
        }

        public bool IsCurrentUserAdministrator()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ResizeDisk throws, so disk size can be read through GetDiskSizeInKB but not changed
        /// through this wrapper.
        /// </summary>
        public void ResizeDisk(VMIdentifier vmIdentifier, SpecificDisk disk, uint unitNumber, uint controllerNumber,
                        long sizeInKb)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Memory reservation and per-VM memory statistics from here through GetVmReservedMemoryMb
        /// throw.
        /// </summary>
        public void SetReservedMemoryForVM(VMIdentifier vmIdentifier, long reservedMBs)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, int> GetVmBalloonedMemory(IEnumerable<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, int> GetVmMemoryMb(IEnumerable<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, long> GetVmReservedMemoryMb(IEnumerable<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The alarm list and the bulk operation and boot manager getters throw instead of
        /// returning null, so a caller cannot test for support by checking the result against null.
        /// </summary>
        public List<AlarmInfo> GetVcAlarms()
        {
            throw new NotImplementedException();
        }

        public IBulkOperationManager GetBulkOperation()
        {
            throw new NotImplementedException();
        }

        public IBootManager GetBootManager()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// CPU and memory usage, traffic shaping, portgroup creation and VM network replacement
        /// from here through ReplaceVmNetwork throw.
        /// </summary>
        public Dictionary<VMIdentifier, CpuAndMemoryCurrentUsage> GetVmsCpuAndMemCurrentUsage(
                        IEnumerable<VMIdentifier> vms)
        {
            throw new NotImplementedException();
        }

        public void SetDatastoreTrafficShapingPolicy(HostIdentifier hostId, TrafficShapingPolicy setPolicy)
        {
            throw new NotImplementedException();
        }

        public NetworkIdentifier CreatePortgroupNetwork(
                        HostIdentifier hostId,
                        string oldNetworkName,
                        string newNetworkName)
        {
            throw new NotImplementedException();
        }

        public void SetPortgroupTrafficShapingPolicy(
                        HostIdentifier hostId,
                        string portGroupName,
                        TrafficShapingPolicy setPolicy)
        {
            throw new NotImplementedException();
        }

        public void ReplaceVmNetwork(VMIdentifier vmId, NetworkIdentifier currentNetwork, NetworkIdentifier newNetwork)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before func is stored anywhere, so registering a callback through this wrapper
        /// has no effect beyond the exception.
        /// </summary>
        public void RegisterToIxdavanTaskCreated(HandleIxdavanVCenterTaskCreatedDelegate func)
        {
            throw new NotImplementedException();
        }

        public void CancelTasks(IEnumerable<IxdavanHypervisorTask> tasks)
        {
            throw new NotImplementedException();
        }

        public string GetDistributedVirtualPortgroupKey(NetworkIdentifier networkIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetHypervisorType throws, while GetHypervisorVersion near the end is forwarded.
        /// </summary>
        public HypervisorType GetHypervisorType()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before either out parameter is assigned; the update counterpart below throws as
        /// well.
        /// </summary>
        public void GetResourcePoolAllocationInfo(
                        ResourcePoolIdentifier resourcePoolIdentifier,
                        out ResourceAllocation cpuAllocation,
                        out ResourceAllocation memAllocation)
        {
            throw new NotImplementedException();
        }

        public void UpdateResourcePoolAllocationInfo(
                        ResourcePoolIdentifier resourcePoolIdentifier,
                        ResourceAllocation cpu,
                        ResourceAllocation memory)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These three getter-only properties are never assigned in this class, so they read null,
        /// the default char value and 0 respectively; nothing is taken from the inner proxy.
        /// </summary>
        public string StandardDiskExtension { get; }

        public char StandardPathSeparator { get; }

        public int GetMaxVmNameLength { get; }

        /// <summary>
        /// Throws for any ext, so StandardDiskExtension above cannot be checked through this
        /// wrapper either.
        /// </summary>
        public bool IsStandardDiskExtension(string ext)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stored on this wrapper only. Setting it does not change the inner proxy's value, and
        /// reading it returns what was last set here, or null if nothing was.
        /// </summary>
        public IIdentifierMapperManager IdentifierMapperManager { get; set; }

        /// <summary>
        /// Throws NotImplementedException for every msg rather than any exception built from it.
        /// </summary>
        public void ThrowHypervisorSpecificException(string msg)
        {
            throw new NotImplementedException();
        }

        public bool IsHypervisorToolsInstalled(VMIdentifier vmIdentifier)
        {
            // Forwarded, unlike GetHypervisorToolsName below and IsVMwareToolsInstalled above.
            return m_actualProxy.IsHypervisorToolsInstalled(vmIdentifier);
        }

        public string GetHypervisorToolsName(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ShutdownSingleVM throws; ShutdownVMs near the end accepts a sequence of one VM and is
        /// forwarded.
        /// </summary>
        public bool ShutdownSingleVM(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Recovery volume directory, managed-by key, connector access and the disk location and
        /// attachment conversions from here through GetMultipleVmsAllDiskAttachmentInfoLenient
        /// throw.
        /// </summary>
        public string GetRecoveryVolumesDirectory(VMIdentifier recoveryVraVmIdentifier, string owners, string internalVmName)
        {
            throw new NotImplementedException();
        }

        public string GetManagedByIxdavanKey()
        {
            throw new NotImplementedException();
        }

        public IHypervisorConnector GetConnector()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The plain and OrDefault conversion forms both throw here. The forwarded GetSpecificDisk
        /// and GetSpecificDiskOrDefault overloads near the end take the same DiskLocationParams or
        /// DiskAttachmentInfo argument.
        /// </summary>
        public DiskLocationParams GetDiskLocationParams(VMIdentifier vmIdentifier, DiskAttachmentInfo diskAttachmentInfo)
        {
            throw new NotImplementedException();
        }

        public DiskLocationParams GetDiskLocationParamsOrDefault(VMIdentifier vmIdentifier, DiskAttachmentInfo diskAttachmentInfo)
        {
            throw new NotImplementedException();
        }

        public DiskAttachmentInfo GetDiskAttachmentInfo(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
            throw new NotImplementedException();
        }

        public DiskAttachmentInfo GetDiskAttachmentInfoOrDefault(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
            throw new NotImplementedException();
        }

        public IDictionary<VMIdentifier, IDictionary<DiskLocationParams, DiskAttachmentInfo>>
            GetMultipleVmsAllDiskAttachmentInfoLenient(IList<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Volume limit and log collector getters throw; IxdavanMaxVolumesPerScsiController further
        /// down reads 0 rather than throwing.
        /// </summary>
        public int GetMaxNumOfVolumes()
        {
            throw new NotImplementedException();
        }

        public IPlatformLogCollector GetLogsCollector()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpdateResourceConfig, SetClusterConfiguration and this VirtualDisk overload of
        /// GetVolumeInfo throw. The SpecificDisk overload of GetVolumeInfo near the end is
        /// forwarded, so the static type of the second argument decides which one runs.
        /// </summary>
        public void UpdateResourceConfig(
                        ManagedObjectReference rpMor,
                        ResourceConfigSpec rpConfig,
                        string rpNewName = null)
        {
            throw new NotImplementedException();
        }

        public void SetClusterConfiguration(ClusterIdentifier clusterIdentifier, ClusterConfigSpecEx config)
        {
            throw new NotImplementedException();
        }

        public VMVolumeInfo GetVolumeInfo(VMIdentifier vmIdentifier, VirtualDisk disk)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Two mapper members exist, GetNetworkAdapterToDeviceIdMapper here and
        /// GetNetwotkAdapterToDeviceIdMapper further down, and both throw.
        /// </summary>
        public Dictionary<string, string> GetNetworkAdapterToDeviceIdMapper(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public SpecificDisk MoveVmdkUsingVirtualDiskManagerApi(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Host maintenance mode and the manager task members from here through IsVMConfigInfoReady
        /// throw; the TaskIdentifier results are never produced.
        /// </summary>
        public TaskIdentifier EnterHostMaintenanceMode(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public TaskIdentifier ExitHostMaintenanceMode(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void CancelManagerTask(TaskIdentifier taskIdentifier)
        {
            throw new NotImplementedException();
        }

        public TaskIdentifier CreateManagerTask(ZCommandType taskType)
        {
            throw new NotImplementedException();
        }

        public void RunManagerTask(TaskIdentifier taskIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsVMConfigInfoReady(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Starting is left wholly to the inner proxy; this class keeps no started flag.
        /// </summary>
        public void Start()
        {
        	// Each call reaches the inner Start, so repeated calls are all passed on; any rule
        	// about starting only once has to be kept by the inner proxy or the caller.
        	m_actualProxy.Start();
        }

        /// <summary>
        /// Stored on this wrapper only; assigning it does not hand the file system wrapper to the
        /// inner proxy.
        /// </summary>
        public IFileSystemWrapper FileSystemWrapper { get; set; }

        /// <summary>
        /// Getter-only and never assigned here, so it reads null, whatever command invoker the
        /// inner proxy has.
        /// </summary>
        public IIxdavanScvmmCommandInvoker IxdavanCommands { get; }

        /// <summary>
        /// The agent URI, host file upload and web server URL members and the host file and folder
        /// checks from here throw.
        /// </summary>
        public string GetAgentUri()
        {
            throw new NotImplementedException();
        }

        public void UploadFileToHost(HostIdentifier hostId, string sourceUrl, string fileDest, bool isOverwriteTargetFile = false)
        {
            throw new NotImplementedException();
        }

        public string GetWebServerUrl()
        {
            throw new NotImplementedException();
        }

        public bool IsHostFileExists(HostIdentifier hostId, string filePath)
        {
            throw new NotImplementedException();
        }

        public bool IsHostFolderExists(HostIdentifier hostId, string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Declared to return an int but throws before returning; TryCreateHostFolder, the form
        /// without a result, throws as well.
        /// </summary>
        public int CreateHostFolder(HostIdentifier hostId, string folder)
        {
            throw new NotImplementedException();
        }

        public bool DownloadFileFromHost(HostIdentifier hostId, string srcFile)
        {
            throw new NotImplementedException();
        }

        public void TryCreateHostFolder(HostIdentifier hostId, string folder)
        {
            throw new NotImplementedException();
        }

        public bool DeleteHostFile(HostIdentifier hostId, string fileDest)
        {
            throw new NotImplementedException();
        }

        public bool DeleteHostFolder(HostIdentifier hostId, string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// VM lookup by name on a host, unzipping and importing on a host throw.
        /// </summary>
        public Dictionary<VMIdentifier, string> AreVMsExistAtHostByName(
                        HostIdentifier targetHostIdentifier,
                        IEnumerable<string> vms)
        {
            throw new NotImplementedException();
        }

        public bool UnzipFileAtHost(
                        HostIdentifier hostIdentifier,
                        string zipPath,
                        string targetPath,
                        string targetFilePath)
        {
            throw new NotImplementedException();
        }

        public bool ImportVMAndRenameByHost(
                        HostIdentifier hostIdentifier,
                        string vhdPath,
                        string vmVMSourcePath,
                        string newVMName,
                        string importedVMName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws for every TResult without inspecting request or timeoutSeconds.
        /// </summary>
        public TResult RunOnHost<TResult>(
                        HostIdentifier onHost,
                        AgentRequest<TResult> request,
                        int? timeoutSeconds = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// InvokeCommand, InvokeScript and the override-policy variant throw, as do TryInstall and
        /// UninstallScripts.
        /// </summary>
        public IHostResponse InvokeCommand(ScriptArguments arguments)
        {
            throw new NotImplementedException();
        }

        public IHostResponse InvokeScript(ScriptArguments arguments)
        {
            throw new NotImplementedException();
        }

        public IHostResponse InvokeScriptWithOverridePolicy(
                        ScriptArguments arguments,
                        IHostScriptPolicy overridePolicy)
        {
            throw new NotImplementedException();
        }

        public void TryInstall(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void UninstallScripts(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// All five arguments are strings, so a reordering here would compile without warning. Keep
        /// them in the declared order, for example newVmName before vmDestinationPath.
        /// </summary>
        public VMIdentifier CreateVMFromTemplate(
                        HostIdentifier hostIdentifier,
                        string importedVMName,
                        string sourceTemplateFilePath,
                        string newVmName,
                        string vmDestinationPath)
        {
            // Distinct from the two CreateVmFromTemplate overloads near the end, which differ in
            // the casing of the name and take datastore and network identifiers instead of path
            // strings. A call picks among the three by argument types, and all three are
            // forwarded.
            return m_actualProxy.CreateVMFromTemplate(hostIdentifier, importedVMName, sourceTemplateFilePath, newVmName, vmDestinationPath);
        }

        /// <summary>
        /// VM network lookup, adapter creation and removal and hardware profile removal throw; the
        /// isSynthetic, macAddress and isDynamicMacAddress defaults are never read.
        /// </summary>
        public VMNetwork GetVmNetwork(NetworkIdentifier netId)
        {
            throw new NotImplementedException();
        }

        public VNicIdentifier NewVirtualNetworkAdapter(
                        VMIdentifier vmId,
                        NetworkIdentifier netId,
                        bool isSynthetic = true,
                        string macAddress = null,
                        bool isDynamicMacAddress = true)
        {
            throw new NotImplementedException();
        }

        public void RemoveVirtualNetworkAdapter(VMIdentifier vmIdentifier, VNicIdentifier vNicIdentifier)
        {
            throw new NotImplementedException();
        }

        public void RemoveAllHardwareProfilesByPattern(string pattern)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws whether or not vmName is given; the path builders and GetPath below throw as
        /// well.
        /// </summary>
        public string BuildIxdavanVmPath(DatastoreIdentifier datastoreId, string vmName = "")
        {
            throw new NotImplementedException();
        }

        public string BuildIxdavanVmPathWithinDatastore(string vmName)
        {
            throw new NotImplementedException();
        }

        public string GetPath(DatastoreIdentifier identifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Snapshot creation and removal, the bulk VM refresh and the file repository getter and
        /// setter throw, so SetFileRepository stores nothing.
        /// </summary>
        public string CreateSnapshot(VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public void RemoveSnapshot(string snapshotId, VMIdentifier vmId)
        {
            throw new NotImplementedException();
        }

        public void RefreshVirtualMachines(IList<VMIdentifier> vmIdentifiers)
        {
            throw new NotImplementedException();
        }

        public void SetFileRepository(IFileRepository fileRepository)
        {
            throw new NotImplementedException();
        }

        public IFileRepository GetFileRepository()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// appName defaults to null here and is passed through unchanged, so omitting it and
        /// passing null look the same to the inner proxy.
        /// </summary>
        public void InitializeAgentWcfService(
                        IHyperVWcfAgentService agentSiteService,
                        IHostScriptPolicy policy,
                        string appName = null)
        {
            // agentSiteService and policy are handed across the domain boundary as received; this
            // class keeps no reference to either.
            m_actualProxy.InitializeAgentWcfService(agentSiteService, policy, appName);
        }

        /// <summary>
        /// Same rule as the WCF variant: appName arrives as null when omitted.
        /// </summary>
        public void InitializeAgentWebApiService(
                        IHyperVWebApiAgentService agentSiteService,
                        IHostScriptPolicy policy,
                        string appName = null)
        {
            // Independent of InitializeAgentWcfService; this class does not prevent a caller from
            // initializing both services.
            m_actualProxy.InitializeAgentWebApiService(agentSiteService, policy, appName);
        }

        public void MigrateVM(VMIdentifier vmIdentifier, HostIdentifier destHost, bool setHighlyAvailable, string destinationPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Default script and local file paths, the adapter mapper, SCSI adapter infos, registry
        /// reset, host status and host lookup by name throw.
        /// </summary>
        public string GetHostScriptsDefaultPath()
        {
            throw new NotImplementedException();
        }

        public string GetLocalFilesDefaultPath()
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> GetNetwotkAdapterToDeviceIdMapper(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public List<VMVirtualSCSIAdapterInfo> GetVmScsiAdapterInfos(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void ResetVraIpAddressInHostRegistry(HostIdentifier hostId, string buildVersion)
        {
            throw new NotImplementedException();
        }

        public HostStatus GetHostStatus(HostIdentifier hostId)
        {
            throw new NotImplementedException();
        }

        public HostIdentifier GetHostIdentifier(string hostName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The host-wide refresh throws while the single-VM RefreshVirtualMachine below is
        /// forwarded, so refreshing every VM on a host through this wrapper takes one call per VM.
        /// </summary>
        public void RefreshVirtualMachinesByHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void RefreshVirtualMachine(VMIdentifier vmIdentifier)
        {
            // Forwarded per VM; this class holds no VM data of its own, so there is no local copy
            // to refresh alongside the inner one.
            m_actualProxy.RefreshVirtualMachine(vmIdentifier);
        }

        /// <summary>
        /// VM info and identifier lists by host throw, in both the strict and lenient forms.
        /// </summary>
        public List<VMInfo> GetVMInfosByHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public List<VMInfo> GetVMInfosByHostLenient(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<VMIdentifier> GetVMIdentifiersByHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public List<VMIdentifier> GetVMIdentifiersByHostLenient(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The invalid SCSI state set, the host folder listing and host maintenance start and stop
        /// throw.
        /// </summary>
        public ISet<VMIdentifier> GetInvalidSCSIStateVMs()
        {
            throw new NotImplementedException();
        }

        public BasicVmdkFolderContent GetFilesAndSubFoldersInFolder(HostIdentifier hostIdentifier, string path, bool extractActualFileSize = false)
        {
            throw new NotImplementedException();
        }

        public void StartMaintenanceModeForHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void StopMaintenanceModeForHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Saved state, host readiness, job history, the single-host reflection with VMs and the
        /// script permission check throw; GetAllHostReflections is the forwarded reflection source
        /// for hosts.
        /// </summary>
        public bool IsVMInSavedState(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public ScvmmHostReadinessInformation GetHostReadiness(HostIdentifier host)
        {
            throw new NotImplementedException();
        }

        public IReadOnlyCollection<JobInfo> GetScvmmJobs(int historyDurationInHours)
        {
            throw new NotImplementedException();
        }

        public KeyValuePair<HostReflection, List<VirtualMachineReflection>> GetHostReflectionWithVms(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public bool IsPermitToInvokeScriptOnHost(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both getter-only properties are never assigned, so they read 0 here regardless of the
        /// inner proxy's values.
        /// </summary>
        public int IxdavanMaxVolumesPerScsiController { get; }
        public int IxdavanScsiControllersAmount { get; }
        
        /// <summary>
        /// DiskToFullPath throws for every disk.
        /// </summary>
        public string DiskToFullPath(SpecificDisk disk)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Plain auto-property stored here; setting it does not pass the value to the inner proxy.
        /// </summary>
        public string BuildVersion { get; set; }

        /// <summary>
        /// Task here is the Virtual Machine Manager Task type from the alias at the top of the
        /// file; audit records, VM info and channel closing all throw.
        /// </summary>
        public AuditRecord[] GetAuditRecordsRaw(Task job)
        {
            throw new NotImplementedException();
        }

        public VMInfo GetVirtualMachineInfo(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void CloseChannel(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A call without sizeInLb reaches the inner proxy with 0, whatever default the inner class
        /// declares.
        /// </summary>
        public VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, long sizeInLb = 0)
        {
        	// The VmVolumeData result is the inner proxy's, returned without comparing it to what
        	// GetVMVolumes reports.
        	return m_actualProxy.AttachDisk(vmIdentifier, diskPath, sizeInLb);
        }

        /// <summary>
        /// As with the overload above, sizeInLb arrives as 0 when omitted. diskAttachmentInfo is
        /// passed as received.
        /// </summary>
        public VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, DiskAttachmentInfo diskAttachmentInfo, long sizeInLb = 0)
        {
        	return m_actualProxy.AttachDisk(vmIdentifier, diskPath, diskAttachmentInfo, sizeInLb);
        }

        /// <summary>
        /// sizeInKb and thinProvisioned are passed unchanged; this class does no unit conversion or
        /// range check.
        /// </summary>
        public VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, long sizeInKb, bool thinProvisioned)
        {
        	return m_actualProxy.CreateDisk(vmIdentifier, disk, sizeInKb, thinProvisioned);
        }

        public VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, long sizeInKb, bool thinProvisioned)
        {
        	// Same order as the shorter overload, with diskAttachmentInfo inserted after disk.
        	// sizeInKb is a long and thinProvisioned a bool, so exchanging those two would not
        	// compile.
        	return m_actualProxy.CreateDisk(vmIdentifier, disk, diskAttachmentInfo, sizeInKb, thinProvisioned);
        }

		public VMVolumeInfo CreateDiskOnDevice(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, string deviceName, LunIdentifier lunIdentifier, long sizeInKb)
		{
			// Returns VMVolumeInfo rather than the VmVolumeData of the CreateDisk overloads;
			// deviceName and lunIdentifier pass through without checks.
			return m_actualProxy.CreateDiskOnDevice(vmIdentifier, disk, diskAttachmentInfo, deviceName, lunIdentifier, sizeInKb);
		}

		public void MoveVMIntoVApp(VAppIdentifier vAppIdentifier, VMIdentifier vmIdentifier)
        {
        	// Each of the four MoveVMInto members passes the container first and the VM second,
        	// the reverse of most members here, which take the VM first; keep that order when
        	// changing these calls.
        	m_actualProxy.MoveVMIntoVApp(vAppIdentifier, vmIdentifier);
        }

        public void MoveVMIntoHost(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier)
        {
        	m_actualProxy.MoveVMIntoHost(hostIdentifier, vmIdentifier);
        }

        public void MoveVMIntoResourcePool(ResourcePoolIdentifier resourcePoolIdentifier, VMIdentifier vmIdentifier)
        {
        	m_actualProxy.MoveVMIntoResourcePool(resourcePoolIdentifier, vmIdentifier);
        }

        public void MoveVmIntoRootResourcePool(BaseComputeResourceIdentifier computeResourceIdentifier, VMIdentifier vmIdentifier)
        {
        	// Targets the root pool of a compute resource; MoveVMIntoResourcePool above is the
        	// form for a specific pool.
        	m_actualProxy.MoveVmIntoRootResourcePool(computeResourceIdentifier, vmIdentifier);
        }

        public HypervisorVersion GetHypervisorVersion()
        {
        	// Forwarded while GetHypervisorType and IsApiVersion40 throw.
        	return m_actualProxy.GetHypervisorVersion();
        }

        public void StartVM(VMIdentifier vmIdentifier)
        {
        	// Starts one VM with one inner call; StartVMsWithOrder below is the batch form.
        	m_actualProxy.StartVM(vmIdentifier);
        }

        /// <summary>
        /// The dictionary is passed as received; any ordering is applied by the inner proxy, not
        /// here.
        /// </summary>
        public void StartVMsWithOrder(IDictionary<VMIdentifier, IntermediateEntityStartOrder> startOrderPerVm)
        {
        	m_actualProxy.StartVMsWithOrder(startOrderPerVm);
        }

        public void StopVM(VMIdentifier vmIdentifier)
        {
        	// StopVM and ResetVM each forward a single VM; the multi-VM path is ShutdownVMs below.
        	m_actualProxy.StopVM(vmIdentifier);
        }

        public void ResetVM(VMIdentifier vmIdentifier)
        {
        	m_actualProxy.ResetVM(vmIdentifier);
        }

        /// <summary>
        /// timeout and interval are passed as received. No TimeSpan check happens at this layer, so
        /// zero or negative values reach the inner proxy unchanged.
        /// </summary>
        public void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval, bool forceShutdown)
        {
        	m_actualProxy.ShutdownVMs(vms, timeout, interval, forceShutdown);
        }

        /// <summary>
        /// Forwards to the inner three-argument overload rather than to the four-argument one here,
        /// so the inner proxy decides what happens when forceShutdown is not given.
        /// </summary>
        public void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval)
        {
        	m_actualProxy.ShutdownVMs(vms, timeout, interval);
        }

        public void SetAutoPowerOn(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier)
        {
        	// hostIdentifier comes first and vmIdentifier second; this class does not check that
        	// the VM is on that host.
        	m_actualProxy.SetAutoPowerOn(hostIdentifier, vmIdentifier);
        }

        public VMVolumeInfo GetVolumeInfo(VMIdentifier vmIdentifier, SpecificDisk volume)
        {
        	// This SpecificDisk overload is forwarded while the VirtualDisk overload above throws,
        	// so which one runs depends on the static type of the second argument.
        	return m_actualProxy.GetVolumeInfo(vmIdentifier, volume);
        }

        public long GetDiskSizeInKB(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
        	// GetDiskSizeInKB reports kilobytes and GetFileSizeInBytes below reports bytes.
        	// Neither is converted here, so a caller comparing them must scale one, for example
        	// 2048 KB against 2048 × 1024 = 2097152 bytes.
        	return m_actualProxy.GetDiskSizeInKB(vmIdentifier, disk);
        }

        public long GetFileSizeInBytes(SpecificDisk disk)
        {
        	return m_actualProxy.GetFileSizeInBytes(disk);
        }

        /// <summary>
        /// failIfVMDoesntExist is passed through unchanged; no existence check happens in this
        /// class.
        /// </summary>
        public void DestroyVM(VMIdentifier vmIdentifier, bool failIfVMDoesntExist)
        {
        	m_actualProxy.DestroyVM(vmIdentifier, failIfVMDoesntExist);
        }

        public string GetVMName(VMIdentifier vmIdentifier)
        {
        	// Each call goes to the inner proxy and no name is cached, so no local copy in this
        	// class can hide a rename made through RenameVM.
        	return m_actualProxy.GetVMName(vmIdentifier);
        }

        /// <summary>
        /// timeoutMs defaults to 0 at this layer and is forwarded as given; this wrapper adds no
        /// timeout of its own.
        /// </summary>
        public VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool isThinProvisioning, int timeoutMs = 0)
        {
        	// networkIdentifiers is passed as received; this class checks neither its length nor
        	// its elements.
        	return m_actualProxy.CreateVmFromTemplate(hostIdentifier, datastoreIdentifier, networkIdentifiers, pathToTemplateFile, folderIdentifier, newVmName, isThinProvisioning, timeoutMs);
        }

        /// <summary>
        /// The last three arguments go through in the declared order: addManagedBy, then
        /// isThinProvisioning, then timeoutMs. Both flags are bool, so swapping them would still
        /// compile and would create VMs with the two flags exchanged.
        /// </summary>
        public VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool addManagedBy, bool isThinProvisioning, int timeoutMs = 0)
        {
        	return m_actualProxy.CreateVmFromTemplate(hostIdentifier, datastoreIdentifier, networkIdentifiers, pathToTemplateFile, folderIdentifier, newVmName, addManagedBy, isThinProvisioning, timeoutMs);
        }

        public string GetIPAddress(VMIdentifier vmIdentifier)
        {
        	// The string is returned as the inner proxy gives it, null included; this class does
        	// not parse it.
        	return m_actualProxy.GetIPAddress(vmIdentifier);
        }

        public bool IsVMExists(VMIdentifier vmIdentifier)
        {
        	// IsVMExists, IsVMOn, IsVMOff and IsVmSuspended are separate inner calls, so reading
        	// two of them one after the other is not atomic: the VM can change state between the
        	// calls.
        	return m_actualProxy.IsVMExists(vmIdentifier);
        }

        public bool IsVMOn(VMIdentifier vmIdentifier)
        {
        	return m_actualProxy.IsVMOn(vmIdentifier);
        }

        public bool IsVMOff(VMIdentifier vmIdentifier)
        {
        	return m_actualProxy.IsVMOff(vmIdentifier);
        }

        public bool IsVmSuspended(VMIdentifier vmIdentifier)
        {
        	return m_actualProxy.IsVmSuspended(vmIdentifier);
        }

        public SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
        	// The DiskLocationParams and DiskAttachmentInfo overloads are chosen by argument type
        	// and each reaches the matching inner overload.
        	return m_actualProxy.GetSpecificDisk(vmIdentifier, diskLocationParams);
        }

        /// <summary>
        /// Forwarded to the inner OrDefault method rather than to GetSpecificDisk wrapped in a
        /// catch, so the not-found behavior is whatever the inner proxy defines.
        /// </summary>
        public SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
        	return m_actualProxy.GetSpecificDiskOrDefault(vmIdentifier, diskLocationParams);
        }

        public SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo)
        {
        	return m_actualProxy.GetSpecificDisk(vmIdentifier, daInfo);
        }

        /// <summary>
        /// Same rule as the DiskLocationParams overload: the OrDefault behavior comes from the
        /// inner proxy.
        /// </summary>
        public SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo)
        {
        	return m_actualProxy.GetSpecificDiskOrDefault(vmIdentifier, daInfo);
        }

        public void ChangeVirtualMachineIpByScript(VMIdentifier vmIdentifier, string changeIpPackageFile)
        {
        	// changeIpPackageFile is passed as a string; this class neither opens nor checks the
        	// file.
        	m_actualProxy.ChangeVirtualMachineIpByScript(vmIdentifier, changeIpPackageFile);
        }

        public void RenameVM(VMIdentifier vmId, string vmNewName)
        {
        	// vmNewName is passed unchanged. GetMaxVmNameLength on this wrapper reads 0, so it
        	// cannot be used here to check the length first.
        	m_actualProxy.RenameVM(vmId, vmNewName);
        }

		public VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, IEnumerable<HostReflection> hostReflections, VCenterInitialReflectionContext initialReflectionContext)
		{
			// This overload takes a host reflection list and the one below does not. Both take a
			// VCenterInitialReflectionContext, while GetHypervisorReflection takes an
			// IInitialReflectionContext.
			return m_actualProxy.GetVmFolderReflection(folderIdentifier, datacenterIdentifier, hostReflections, initialReflectionContext);
		}

        public VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, VCenterInitialReflectionContext initialReflectionContext)
        {
        	return m_actualProxy.GetVmFolderReflection(folderIdentifier, datacenterIdentifier, initialReflectionContext);
        }

        public VirtualMachineReflection GetVmReflection(VMIdentifier vmIdentifier)
        {
        	// Single-VM reflection; GetVmReflectionSingleQuery below adds a parent folder, a
        	// datastore name converter and a previously known guest computer name.
        	return m_actualProxy.GetVmReflection(vmIdentifier);
        }

        public VirtualMachineReflection GetVmReflectionSingleQuery(VMIdentifier vmIdentifier, FolderIdentifier parentFolder, Func<string, DatastoreIdentifier> datastoreNameToIdConvertor, string previousKnownGuestComputerName)
        {
        	// datastoreNameToIdConvertor is passed as received; this class never calls it itself.
        	return m_actualProxy.GetVmReflectionSingleQuery(vmIdentifier, parentFolder, datastoreNameToIdConvertor, previousKnownGuestComputerName);
        }

        public Dictionary<VMIdentifier, List<VNicReflection>> GetNicReflectionsForAllVms()
        {
        	// Covers every VM in one inner call, while GetVNicsReflections below returns the list
        	// for a single VM.
        	return m_actualProxy.GetNicReflectionsForAllVms();
        }

        public int CleanUpZalrolinTasks()
        {
        	// Returns the inner count unchanged; this class does not record or add to it.
        	return m_actualProxy.CleanUpZalrolinTasks();
        }

        public string GetVCenterIP()
        {
        	return m_actualProxy.GetVCenterIP();
        }

        public List<VNicReflection> GetVNicsReflections(VMIdentifier vmIdentifier)
        {
        	return m_actualProxy.GetVNicsReflections(vmIdentifier);
        }

        public IEnumerable<string> GetHostMacAddresses(HostIdentifier hostId)
        {
        	return m_actualProxy.GetHostMacAddresses(hostId);
        }

        public void MarkVmForNetworkCollection(VMIdentifier vmIdentifier)
        {
        	m_actualProxy.MarkVmForNetworkCollection(vmIdentifier);
        }

        public string VerifySingleDriver(HostIdentifier host)
        {
        	// Returns the inner string unchanged for the given host.
        	return m_actualProxy.VerifySingleDriver(host);
        }

        /// <summary>
        /// From here to the end, the VM lookup by name, host vMotion controls, file copy, SSH
        /// accessibility, lockdown mode, storage vMotion status, storage DRS rules, PutFiles and
        /// GetFolderContents all throw.
        /// </summary>
        public VMIdentifier GetLastCreatedVMIdentifierByName(FolderIdentifier folderIdentifier, string vmName, HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableHostVMotion(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void EnableHostVMotion(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void CopyFile(string sourceFilePath, DatacenterIdentifier sourceDatacenterIdentifier, string targetFilePath, DatacenterIdentifier targetDatacenterIdentifier)
        {
            throw new NotImplementedException();
        }

        public SshAccessibiltyParams GetSshAccessibility(HostIdentifier hostIdentifier)
        {
            throw new NotImplementedException();
        }

        public void SetLockdownMode(HostIdentifier hostIdentifier, LockdownMode lockDownMode)
        {
        	throw new NotImplementedException();
        }

        public Dictionary<VMIdentifier, bool> GetVmsSvMotionStatus(HashSet<VMIdentifier> vMIdentifiers)
        {
            throw new NotImplementedException();
        }

        public void SetKeepVmdksTogetherDatastoreClusterRuleForVm(VMIdentifier vraVmIdentifier, DatastoreIdentifier datastoreIdentifier, bool enable)
        {
            throw new NotImplementedException();
        }

        public void EnableVmStorageDRSForAllConnectedDatastores(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void DisableVmStorageDRSForAllConnectedDatastores(VMIdentifier vmIdentifier)
        {
            throw new NotImplementedException();
        }

        public void PutFiles(DatastoreIdentifier dsIdentifier, Dictionary<string, string> sourceToRemote)
        {
            throw new NotImplementedException();
        }

        public BasicVmdkFolderContent GetFolderContents(DatastoreIdentifier datastoreIdentifier, string folderPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Owned by this instance and released in Dispose.
        /// </summary>
        private readonly IAppDomainWrapper m_wrappedProxy;
        /// <summary>
        /// Set from m_wrappedProxy in the constructor and asserted non-null there; it is not
        /// disposed on its own.
        /// </summary>
        private readonly IScvmmProxy m_actualProxy;
        /// <summary>
        /// Set only after m_wrappedProxy.Dispose has returned without throwing.
        /// </summary>
        private bool m_disposed;
    }
}
