/*
 * Declares a WCF service contract of lookups over the inventory of one site: VMs and their disks
 * and volumes, hosts, clusters and compute resources, datastores and storage pods, networks,
 * resource pools, vApps, folders, datacenters, raw devices and tags. Every operation takes a
 * SiteIdentifier as its first argument, which picks the site a call reads. Results are
 * identifiers, reflection objects, display names, counts or dictionaries that map one kind of
 * identifier to another. Most operations declare IxdavanException as a typed fault, and a run of
 * them in the middle declares none.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;

namespace Ixdavan.Zalrolin.Reflection.HypervisorReflectionInterface
{
    /// <summary> This interface is the main pipe through which we communicate with the
    /// reflection module. This is a contract between VVA and Reflection modules.  </summary>
    [ServiceContract(
        Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IVCenterReflectionController
    {
        /// <summary>
        /// Readiness is reported per SiteIdentifier. The contract sets no order on calls, so
        /// nothing here stops a client from calling other operations before this returns true.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsReflectionReady(SiteIdentifier siteIdentifier);

        /// <summary>
        /// The FolderIdentifier returned here has the same type that GetVmFolderById,
        /// IsFolderExists and GetOwningDatacenterOfRecoveryFolder accept, so it can be passed
        /// straight to them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        FolderIdentifier GetRootFolderIdentifier(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Both this and GetVMVolumes return List&lt;VMVolumeInfo&gt;. This one covers the whole
        /// site, and GetVMVolumes narrows the result to one VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMVolumeInfo> GetDescendantVolumes(SiteIdentifier siteIdentifier);

        /// <summary>
        /// The result has the same element type as GetDescendantVolumes, so per-VM and site-wide
        /// volume results can be merged or compared directly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMVolumeInfo> GetVMVolumes(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Maps a vApp to its member VMs. GetOwningVappfromVM goes the opposite way, from one
        /// VMIdentifier back to its VAppIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMIdentifier> GetVappVMList(SiteIdentifier siteIdentifier, VAppIdentifier vAppIdentifier);

        /// <summary> Checks the VM is powered. If the VM is still powereing this blocks until it is not PoweringOn. </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsVMPowered(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Looks up a single volume by DiskLocationParams. GetDiskLocationParams and
        /// GetDiskAttachementInfo convert between DiskAttachmentInfo and DiskLocationParams, so a
        /// disk known only by its attachment can be resolved first.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VMVolumeReflection GetVolumeByDiskLocation(
            SiteIdentifier siteIdentifier, DiskLocationParams diskLocationParams);

        /// <summary>
        /// Returns a plain list, so the position of an item does not tell which input location
        /// produced it. GetDescendantVolumesByDiskLocationMap takes the same arguments and keeps
        /// that pairing.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMVolumeReflection> GetDescendantVolumesByDiskLocationVectored(
            SiteIdentifier siteIdentifier, IEnumerable<DiskLocationParams> diskLocationParamsList);

        /// <summary> Retrieves a set of volumes which are the descendants of a set disk locations. </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<DiskLocationParams, VMVolumeReflection> GetDescendantVolumesByDiskLocationMap(
            SiteIdentifier siteIdentifier, IEnumerable<DiskLocationParams> diskLocationParamsList);

        /// <summary>
        /// Returns identifiers only. GetDistinctMultipleDescendantVmsAsList or
        /// GetVirtualMachineById turn them into full VirtualMachineReflection objects.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMIdentifier> GetDescendantVMIdentifiers(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Site-wide datastore listing. GetMultipleDescendantDatastores narrows this to a given set
        /// of DatastoreIdentifier values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatastoreReflection> GetDescendantDatastores(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Returns full host reflections for the site. GetDescendantHostIdentifiers and
        /// GetDescendantHostNames return lighter results for the same hosts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<HostReflection> GetDescendantHosts(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Retrieves a set of unique host indentifiers which correspond to how
        /// they are represented in vcenter upon completion, or empty list if there are none.
        ///  </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<HostIdentifier> GetDescendantHostIdentifiers(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Wraps each host in NamedEntity&lt;HostIdentifier&gt;.
        /// GetVirtualMachineFolderDisplayNames uses the same wrapper over FolderIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<NamedEntity<HostIdentifier>> GetDescendantHostNames(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Returns only a count as int, so a caller that needs just the number does not receive
        /// every HostReflection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        int GetNumberOfDescendantHosts(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Despite the singular name, this returns a List&lt;ComputeResourceReflection&gt; for the
        /// site.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ComputeResourceReflection> GetDescendantComputeResource(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Retrieves a map between each base compute resource and a list of host underneath.
        /// If there are no hosts in the cluster then an empty list will apply for this clusters key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<BaseComputeResourceIdentifier, List<HostIdentifier>> GetComputeResourcesToHosts(
            SiteIdentifier siteIdentifier, List<HostIdentifier> filterByHosts);

        /// <summary>
        /// Has the same return type as GetComputeResourcesToHosts, but its input is a list of
        /// compute resources to expand rather than a list of hosts to filter by.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<BaseComputeResourceIdentifier, List<HostIdentifier>> GetComputeResourcesToHostLists(
            SiteIdentifier siteIdentifier, List<BaseComputeResourceIdentifier> baseComputeResourceIdentifiers);

        /// <summary>
        /// Batch form of GetComputeResourceById. It returns a list, so results are not keyed by the
        /// requested identifiers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ComputeResourceReflection> GetMultipleDescendantComputeResources(
            SiteIdentifier siteIdentifier, List<BaseComputeResourceIdentifier> baseComputeResourceIdentifiers);

        /// <summary>
        /// The values are strings keyed by BaseComputeResourceIdentifier. A dictionary holds each
        /// key at most once, so repeated input identifiers collapse to one entry.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<BaseComputeResourceIdentifier, string> GetComputeResourcesToHostsNames(
            SiteIdentifier siteIdentifier, IEnumerable<BaseComputeResourceIdentifier> baseComputeResourceIdentifiers);

        /// <summary>
        /// Takes one BaseComputeResourceIdentifier yet returns a list of ComputeResourceReflection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ComputeResourceReflection> GetDescendantComputeResourceByValue(
            SiteIdentifier siteIdentifier,
            BaseComputeResourceIdentifier baseComputeResourceIdentifier);

        /// <summary>
        /// Lists all vApps for the site. GetDescendantVAppsByName and GetVAppById narrow the set by
        /// name or by identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VAppReflection> GetDescendantVApps(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Count-only form of the vApp listing, returned as int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        int GetNumberOfVapps(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Single-vApp lookup by VAppIdentifier. The identifier can come from GetOwningVappfromVM.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VAppReflection GetVAppById(
            SiteIdentifier siteIdentifier, VAppIdentifier vAppIdentifier);

        /// <summary> Retrieves a list of vapps which match the plain string name given. </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VAppReflection> GetDescendantVAppsByName(
            SiteIdentifier siteIdentifier, string vappName);
        /// <summary>
        /// This will return true if the configuration of vm is valid.
        /// This means that the vm->host and host->vc links exist within the reflection layer.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsVMConnectedToVC(
            SiteIdentifier siteIdentifier,
            VMIdentifier vmIdentifier);

        /// <summary>
        /// Retrieve a designated VM folder reflection, in this case just by identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VmFolderReflection GetVmFolderById(SiteIdentifier siteIdentifier, FolderIdentifier folder);

        /// <summary>
        /// Batch host lookup. The result is a list with no key per input, so a caller matching
        /// results to inputs must do it from the HostReflection contents.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<HostReflection> GetDescendantHostsByValueVectored(
            SiteIdentifier siteIdentifier, IEnumerable<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Single-host form of GetDescendantHostsByValueVectored.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        HostReflection GetHostById(
            SiteIdentifier siteIdentifier, HostIdentifier host);

        /// <summary>
        /// Single lookup by BaseComputeResourceIdentifier, which the operations mapping hosts and
        /// resource pools to compute resources also return.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ComputeResourceReflection GetComputeResourceById(SiteIdentifier siteIdentifier, BaseComputeResourceIdentifier computeResourceIdentifier);

        /// <summary>
        /// Single-datastore lookup. CheckIfDatastoreExists answers only whether the identifier is
        /// present.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DatastoreReflection GetDatastoreById(SiteIdentifier siteIdentifier, DatastoreIdentifier datastore);

        /// <summary>
        /// Batch datastore lookup returning a list rather than a map keyed by identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatastoreReflection> GetMultipleDescendantDatastores(
            SiteIdentifier siteIdentifier,
            IEnumerable<DatastoreIdentifier> datastoreIdentifiers);

        /// <summary>
        /// Batch lookup of datastore clusters, typed here as StoragePodReflection over
        /// StoragePodIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<StoragePodReflection> GetMultipleDescendantDatastoreClusters(
            SiteIdentifier siteIdentifier,
            IEnumerable<StoragePodIdentifier> storagePodIdentifiers);

        /// <summary>
        /// The VirtualMachineReflection returned here can be passed to
        /// GetDiskLocationParamsByReflection in place of a VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VirtualMachineReflection GetVirtualMachineById(SiteIdentifier siteIdentifier, VMIdentifier vm);

        /// <summary>
        /// The SpecificDisk returned here is the argument type that IsDiskOwnedByVM takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        SpecificDisk GetSpecificDisk(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier, DiskAttachmentInfo attachmentInfo);

        /// <summary>
        /// Takes a System.Predicate over VirtualMachineReflection. FilterVirtualMachines takes the
        /// same predicate type but applies it to a given set of VM identifiers instead of the whole
        /// site.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VirtualMachineReflection> GetDescendantVmsByPredicate(
            SiteIdentifier siteIdentifier,
            System.Predicate<VirtualMachineReflection> predicate);

        /// <summary>
        /// List form of a batch VM lookup. GetMultipleDescendantVmsAsDictionary takes the same
        /// arguments but keys each result by its VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VirtualMachineReflection> GetDistinctMultipleDescendantVmsAsList(
            SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Keyed by VMIdentifier, so each identifier appears at most once. Lookups use the equality
        /// of VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<VMIdentifier, VirtualMachineReflection> GetMultipleDescendantVmsAsDictionary(
            SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Single lookup by NetworkIdentifier. GetDescendantNetworkByName finds a network by
        /// display name instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        NetworkReflection GetNetworkById(
            SiteIdentifier siteIdentifier,
            NetworkIdentifier network);

        /// <summary>
        /// The name lookup is scoped by a DatacenterIdentifier as well as the site, and it returns
        /// one NetworkReflection rather than a list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        NetworkReflection GetDescendantNetworkByName(
            SiteIdentifier siteIdentifier,
            DatacenterIdentifier datacenterIdentifier,
            string displayName);

        /// <summary>
        /// Batch network lookup keyed by NetworkIdentifier, unlike the list returned by
        /// GetDescendantNetworks.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<NetworkIdentifier, NetworkReflection> GetMultipleDescendantNetworks(
            SiteIdentifier siteIdentifier,
            IEnumerable<NetworkIdentifier> networkIdentifiers);

        /// <summary>
        /// Site-wide network listing with no filter argument.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<NetworkReflection> GetDescendantNetworks(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Goes from one datastore to the compute resources related to it. CheckIfHostHasDatastores
        /// and the Filter operations go the opposite way.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ComputeResourceReflection> GetComputeResourcesFromDatastore(
            SiteIdentifier siteIdentifier, DatastoreIdentifier datastore);

        /// <summary>
        /// Maps each resource pool to a compute resource identifier.
        /// GetComputeResourcesReflectionByResourcePools returns full reflections for the same keys.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<ResourcePoolIdentifier, BaseComputeResourceIdentifier> GetComputeResourcesByResourcePools(
            SiteIdentifier siteIdentifier, List<ResourcePoolIdentifier> resourcePoolIdentifiers);

        /// <summary>
        /// Same keys as GetComputeResourcesByResourcePools, but the values are
        /// ComputeResourceReflection objects, which saves a follow-up GetComputeResourceById per
        /// pool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<ResourcePoolIdentifier, ComputeResourceReflection> GetComputeResourcesReflectionByResourcePools(
            SiteIdentifier siteIdentifier, List<ResourcePoolIdentifier> resourcePoolIdentifiers);

        /// <summary>
        /// Full datacenter reflections. GetDescendantDatacenterIds returns identifiers only.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatacenterReflection> GetDescendantDatacenters(SiteIdentifier siteIdentifier);

        /// <summary>
        /// The identifiers returned here are the DatacenterIdentifier values that
        /// GetDescendantNetworkByName and the per-datacenter folder and compute-resource operations
        /// take.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatacenterIdentifier> GetDescendantDatacenterIds(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Lists VM folders for the site. GetVmFolderById fetches one of them by FolderIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VmFolderReflection> GetDescendantVmFolders(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Returns the full HostReflection for a VM's host. GetHostIdentifierFromVM returns only
        /// the identifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        HostReflection GetHostReflectionFromVM(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Identifier-only form of GetHostReflectionFromVM. GetHostsOfVms covers many VMs at once.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        HostIdentifier GetHostIdentifierFromVM(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Goes from one host to its owning compute resource as a ComputeResourceReflection.
        /// GetOwningClustersFromHosts returns ClusterIdentifier values instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ComputeResourceReflection GetOwningClusterFromHost(
            SiteIdentifier siteIdentifier,
            HostIdentifier hostIdentifier);

        /// <summary>
        /// Get the owning standalone host or cluster reflection for a host underneath.
        /// If there is no owning compute resource found then this layer passes through an empty dictionary. 
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, ComputeResourceReflection> GetOwningClusterReflectionsForHostList(
            SiteIdentifier siteIdentifier,
            List<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Batch host-to-cluster map whose values are ClusterIdentifier rather than reflections.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, ClusterIdentifier> GetOwningClustersFromHosts(
            SiteIdentifier siteIdentifier,
            IEnumerable<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Single-datastore form of GetOwningStoragePodsFromDatastore.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        StoragePodReflection GetOwningStoragePodFromDatastore(
            SiteIdentifier siteIdentifier,
            DatastoreIdentifier dsId);

        /// <summary>
        /// Each owning-datacenter lookup here has its own method name instead of overloading one
        /// name. WCF takes the operation name from the method name, and two operations with the
        /// same name in one contract are rejected.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DatacenterIdentifier GetOwningDatacenter(SiteIdentifier siteIdentifier, HostIdentifier hostIdentifier);

        /// <summary>
        /// Resolves the datacenter from a FolderIdentifier. GetRootFolderIdentifier returns the
        /// same identifier type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DatacenterIdentifier GetOwningDatacenterOfRecoveryFolder(SiteIdentifier siteIdentifier, FolderIdentifier folderIdentifier);

        /// <summary>
        /// Resolves the datacenter from a BaseComputeResourceIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DatacenterIdentifier GetOwningDatacenterOfBaseComputeResource(SiteIdentifier siteIdentifier, BaseComputeResourceIdentifier baseComputeResourceIdentifier);

        /// <summary>
        /// Resolves the datacenter from a VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DatacenterIdentifier GetOwningDatacenterOfVM(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Inverse of GetVappVMList: it returns one VAppIdentifier for the given VM.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VAppIdentifier GetOwningVappfromVM(
            SiteIdentifier siteIdentifier,
            VMIdentifier vmIdentifier);

        /// <summary>
        /// Maps a set of hosts to compute resources. The result is a list, so it does not say which
        /// host produced which resource.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ComputeResourceReflection> GetComputeResourcesByHostList(
            SiteIdentifier siteIdentifier,
            IEnumerable<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Single-host yes or no answer. GetOwningClusterFromHost returns the owning resource
        /// itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsHostInCluster(SiteIdentifier siteIdentifier, HostIdentifier host);

        /// <summary>
        /// From here through GetDeviceReflectionByDeviceId, operations declare no [FaultContract].
        /// WCF therefore publishes no typed IxdavanException fault for them, and clients should
        /// not expect to catch a FaultException&lt;IxdavanException&gt; from these calls.
        /// </summary>
        [OperationContract]
        List<ComputeResourceReflection> GetDescendantComputeResourceByDatacenter(
            SiteIdentifier siteIdentifier, DatacenterIdentifier datacenterIdentifier);

        /// <summary>
        /// Scoped to one datacenter. GetVirtualMachineFolderDisplayName resolves a single folder
        /// without a datacenter argument.
        /// </summary>
        [OperationContract]
        List<NamedEntity<FolderIdentifier>> GetVirtualMachineFolderDisplayNames(
            SiteIdentifier siteIdentifier, DatacenterIdentifier datacenterIdentifier);

        /// <summary>
        /// Single-folder form of GetVirtualMachineFolderDisplayNames, returning a bare string.
        /// </summary>
        [OperationContract]
        string GetVirtualMachineFolderDisplayName(SiteIdentifier siteIdentifier, FolderIdentifier folderIdentifier);

        /// <summary>
        /// Batch display names keyed by VMIdentifier. GetVirtualMachineDisplayName is the single-VM
        /// form.
        /// </summary>
        [OperationContract]
        Dictionary<VMIdentifier, string> GetVirtualMachineDisplayNames(
            SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);
        
        /// <summary>
        /// Single-VM form of GetVirtualMachineDisplayNames.
        /// </summary>
        [OperationContract]
        string GetVirtualMachineDisplayName(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier);

        /// <summary>
        /// Its site parameter is named siteId. WCF uses parameter names as message element names,
        /// so renaming it to match the other operations would change the wire contract.
        /// </summary>
        [OperationContract]
        Dictionary<VMIdentifier, VMHostInfo> GetVmsHostInfo(SiteIdentifier siteId, IEnumerable<VMIdentifier> vms);

        /// <summary>
        /// Returns one bool for the whole collection rather than an answer per VM.
        /// </summary>
        [OperationContract]
        bool IsVmsExist(SiteIdentifier siteIdentifier, IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Existence check for one FolderIdentifier, such as one from GetRootFolderIdentifier.
        /// </summary>
        [OperationContract]
        bool IsFolderExists(SiteIdentifier siteIdentifier, FolderIdentifier folderIdentifier);

        /// <summary>
        /// Returns IEnumerable&lt;VMIdentifier&gt;. Across the service boundary, this arrives on
        /// the client as a deserialized collection rather than a deferred query.
        /// </summary>
        [OperationContract]
        IEnumerable<VMIdentifier> FilterVirtualMachines(
            SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers,
            System.Predicate<VirtualMachineReflection> filterPredicate);

        /// <summary>
        /// The strings returned here can be passed to GetDeviceReflectionByUuid.
        /// </summary>
        [OperationContract]
        List<string> GetDeviceUuidsInUseByRawDevices(SiteIdentifier siteIdentifier);

        // Total number of raw device mappings utilized by the VMs.
        [OperationContract]
        int GetNumberOfRawDevicesUsedByVms(SiteIdentifier siteIdentifier, List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Device lookup by uuid string. GetDeviceReflectionByDeviceId does the same by
        /// DeviceIdentifier.
        /// </summary>
        [OperationContract]
        DeviceReflection GetDeviceReflectionByUuid(SiteIdentifier siteIdentifier, string uuid);

        /// <summary>
        /// Typed-identifier counterpart of GetDeviceReflectionByUuid. It is the last operation
        /// before typed faults resume.
        /// </summary>
        [OperationContract]
        DeviceReflection GetDeviceReflectionByDeviceId(SiteIdentifier siteIdentifier, DeviceIdentifier deviceIdentifier);

        /// <summary>
        /// Single resource-pool form of GetComputeResourcesReflectionByResourcePools.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ComputeResourceReflection GetComputeResourceByResourcePool(SiteIdentifier siteIdentifier,
            ResourcePoolIdentifier resourcePoolIdentifier);

        /// <summary>
        /// Results are typed as BaseComputeResourceIdentifier, not HostIdentifier, so they feed the
        /// compute-resource operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<BaseComputeResourceIdentifier> GetHostsFromResourcePools(SiteIdentifier siteIdentifier,
                    IEnumerable<ResourcePoolIdentifier> resourcePoolIdentifiers);

        /// <summary>
        /// Returns a flat host list with no per-VM key. GetVmsHostInfo keys host data by
        /// VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<HostIdentifier> GetHostsOfVms(SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Single-host check. FilterHostsWithoutDatastores applies the same question to a list of
        /// hosts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool CheckIfHostHasDatastores(SiteIdentifier siteIdentifier, HostIdentifier hostIdentifier);

        bool CheckIfDatastoreClusterExists(SiteIdentifier siteIdentifier, StoragePodIdentifier datastoreClusterIdentifier);

        /// <summary>
        /// Existence check by DatastoreIdentifier. GetDatastoreById returns the datastore itself.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool CheckIfDatastoreExists(SiteIdentifier siteIdentifier, DatastoreIdentifier datastoreIdentifier);

        /// <summary>
        /// Takes and returns List&lt;HostIdentifier&gt;. The result is a subset chosen by whether
        /// each host has datastores.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<HostIdentifier> FilterHostsWithoutDatastores(SiteIdentifier siteIdentifier, List<HostIdentifier> hosts);

        /// <summary>
        /// Compute-resource counterpart of FilterHostsWithoutDatastores over
        /// BaseComputeResourceIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<BaseComputeResourceIdentifier> FilterComputeResourcesWithoutDatastores(SiteIdentifier siteIdentifier,
            List<BaseComputeResourceIdentifier> baseComputeResourceIdentifiers);

        /// <summary>
        /// Returns one flat NetworkIdentifier list for all the given VMs, not a map per VM.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<NetworkIdentifier> GetNetworksInUseByVms(SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Returns a subset of the given VM identifiers as a list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMIdentifier> GetConnectedAndPoweredOnVms(SiteIdentifier siteIdentifier, IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Each VM maps to a list, so a VM can carry several MacAddress values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<VMIdentifier, List<MacAddress>> GetVmMacAddresses(SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Takes no filter. GetDescendantResourcePools takes a predicate, and the ByParent
        /// operations narrow the pools to one compute resource.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ResourcePoolReflection> GetAllResourcePools(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Filters resource pools with a System.Predicate over ResourcePoolReflection, like the VM
        /// predicate operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ResourcePoolReflection> GetDescendantResourcePools(SiteIdentifier siteIdentifier,
            System.Predicate<ResourcePoolReflection> resourcePoolReflectionPredicate);

        /// <summary>
        /// Returns the pools under one compute resource as reflections.
        /// GetResourcePoolsIdByParentComputeResource returns only their identifiers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ResourcePoolReflection> GetResourcePoolsByParentComputeResource(SiteIdentifier siteIdentifier,
            BaseComputeResourceIdentifier baseComputeResourceIdentifier);

        /// <summary>
        /// Returns a single ResourcePoolReflection for one compute resource rather than the full
        /// list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ResourcePoolReflection GetRootResourcePoolByParentComputeResource(SiteIdentifier siteIdentifier,
            BaseComputeResourceIdentifier baseComputeResourceIdentifier);

        /// <summary>
        /// Single resource pool lookup by ResourcePoolIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ResourcePoolReflection GetResourcePool(SiteIdentifier siteIdentifier,
            ResourcePoolIdentifier resourcePoolIdentifier);

        /// <summary>
        /// Site-wide map from host to HostVersion. GetHostVersionInformation takes a host list and
        /// returns HostVersionInformation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, HostVersion> GetAllHostVersions(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Site-wide host names with no input filter. GetHostNames restricts the result to given
        /// identifiers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, string> GetAllHostDisplayNames(SiteIdentifier siteIdentifier);
        
        /// <summary>
        /// Site-wide VM listing with no input filter, returning identifiers only.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<VMIdentifier> GetVmsWithManagedByIxdavan(SiteIdentifier siteIdentifier);
        
        /// <summary>
        /// The name check is scoped to one resource pool, and its answer is a bool rather than the
        /// matching vApps.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        bool IsVAppNameExistsInResourcePool(SiteIdentifier siteIdentifier, 
            ResourcePoolIdentifier resourcePoolIdentifier, 
            string vappName);

        /// <summary>
        /// Despite the Is prefix, this returns a VMIdentifier rather than a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        VMIdentifier IsDiskOwnedByVM(
            SiteIdentifier siteIdentifier,
            SpecificDisk specificDisk);

        /// <summary>
        /// Values are int counts in MB per VM.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<VMIdentifier, int> GetMultipleVmProvisionedSizeInMB(SiteIdentifier siteIdentifier,
            IEnumerable<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Name map restricted to the given hosts. GetAllHostDisplayNames covers every host.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, string> GetHostNames(SiteIdentifier siteIdentifier, IEnumerable<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Name map keyed by ClusterIdentifier. The identifiers can come from
        /// GetClusterIdentifiers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<ClusterIdentifier, string> GetClusterNames(SiteIdentifier siteIdentifier, IEnumerable<ClusterIdentifier> clusterIdentifiers);

        /// <summary>
        /// Returns IReadOnlyList, unlike the List results of most other listings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        IReadOnlyList<ClusterIdentifier> GetClusterIdentifiers(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Name map keyed by ResourcePoolIdentifier for the given pools.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<ResourcePoolIdentifier, string> GetResourcePoolNames(SiteIdentifier siteIdentifier, IEnumerable<ResourcePoolIdentifier> resourcePoolIdentifiers);

        /// <summary>
        /// Single-cluster form of GetClusterNames.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetClusterDisplayName(SiteIdentifier siteIdentifier, ClusterIdentifier clusterIdentifier);

        /// <summary>
        /// Single-host form of GetHostNames.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetHostDisplayName(SiteIdentifier siteIdentifier, HostIdentifier hostIdentifier);

        /// <summary>
        /// Single-pool form of GetResourcePoolNames.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string GetResourcePoolDisplayName(SiteIdentifier siteIdentifier, ResourcePoolIdentifier resourcePoolIdentifier);

        /// <summary>
        /// Goes from a VM to its resource pool. GetComputeResourceByResourcePool can then reach the
        /// owning compute resource.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        ResourcePoolIdentifier GetResourcePoolByVM(SiteIdentifier siteIdentifier,
            VMIdentifier vmIdentifier);

        /// <summary>
        /// Expands one storage pod into its member DatastoreIdentifier values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatastoreIdentifier> GetStoragePodDatastores(SiteIdentifier siteIdentifier,
            StoragePodIdentifier storagePodIdentifier);

        /// <summary>
        /// Datastore names keyed by DatastoreIdentifier for the given list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<DatastoreIdentifier, string> GetDatastoresDisplayNames(SiteIdentifier siteIdentifier, List<DatastoreIdentifier> datastoreIdentifiers);

        /// <summary>
        /// Network names keyed by NetworkIdentifier for the given list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<NetworkIdentifier, string> GetNetworkNames(SiteIdentifier siteIdentifier, List<NetworkIdentifier> networkIdentifiers);

        /// <summary>
        /// Batch form of GetOwningStoragePodFromDatastore. It returns identifiers rather than
        /// StoragePodReflection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<DatastoreIdentifier, StoragePodIdentifier> GetOwningStoragePodsFromDatastore(
            SiteIdentifier siteIdentifier,
            List<DatastoreIdentifier> datastoreIdentifiers);

        /// <summary>
        /// Storage pod names keyed by StoragePodIdentifier. The keys can come from
        /// GetOwningStoragePodsFromDatastore.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<StoragePodIdentifier, string> GetStoragePodDisplayNames(SiteIdentifier siteIdentifier,
            List<StoragePodIdentifier> storagePodIdentifiers);

        /// <summary>
        /// Per-host version data for a given list, typed as HostVersionInformation rather than the
        /// HostVersion that GetAllHostVersions returns.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, HostVersionInformation> GetHostVersionInformation(SiteIdentifier siteIdentifier, List<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Keyed by host, not by cluster, so hosts that share a cluster repeat the same name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<HostIdentifier, string> GetOwningClusterNames(SiteIdentifier siteIdentifier, List<HostIdentifier> hostIdentifiers);

        /// <summary>
        /// Site-wide map whose values are plain strings per datastore.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<DatastoreIdentifier, string> GetAllDatastoreTypes(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Returns one flat DatastoreIdentifier list for all the given VMs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<DatastoreIdentifier> GetAllDatastoresUsedByVms(SiteIdentifier siteIdentifier, List<VMIdentifier> vmIdentifiers);

        /// <summary>
        /// Site-wide map from VM to GuestOperatingSystemType, taking no VM filter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        Dictionary<VMIdentifier, GuestOperatingSystemType> GetAllGuestOperatingSystems(SiteIdentifier siteIdentifier);

        /// <summary>
        /// Converts a VM's DiskAttachmentInfo into the DiskLocationParams that
        /// GetVolumeByDiskLocation takes. GetDiskAttachementInfo converts the other way.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DiskLocationParams GetDiskLocationParams(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier, DiskAttachmentInfo diskAttachmentInfo);

        /// <summary>
        /// Same conversion as GetDiskLocationParams, but takes a VirtualMachineReflection the
        /// caller already holds instead of a VMIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DiskLocationParams GetDiskLocationParamsByReflection(SiteIdentifier siteIdentifier, VirtualMachineReflection vmReflection, DiskAttachmentInfo diskAttachmentInfo);

        /// <summary>
        /// Inverse of GetDiskLocationParams, returning the DiskAttachmentInfo that GetSpecificDisk
        /// takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        DiskAttachmentInfo GetDiskAttachementInfo(SiteIdentifier siteIdentifier, VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams);

        /// <summary>
        /// Identifier-only form of GetResourcePoolsByParentComputeResource. Its site parameter name
        /// differs from the others and is part of the message element names.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        List<ResourcePoolIdentifier> GetResourcePoolsIdByParentComputeResource(SiteIdentifier eligibilitySourceRecoverySiteIdentifier, BaseComputeResourceIdentifier computeResourceIdentifier);

        /// <summary>
        /// Read-only map from each requested cluster to its hosts. GetComputeResourcesToHostLists
        /// does the same over BaseComputeResourceIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        IReadOnlyDictionary<ClusterIdentifier, IReadOnlyList<HostIdentifier>> GetClustersHosts(
            SiteIdentifier siteIdentifier,
            IEnumerable<ClusterIdentifier> clusterIdentifiers);

        /// <summary>
        /// Keyed by TagReflection, so each tag appears once per VM and maps to its
        /// TagCategoryReflection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        IReadOnlyDictionary<TagReflection, TagCategoryReflection> GetVmTags(
            SiteIdentifier siteIdentifier,
            VMIdentifier vmIdentifier);

        /// <summary>
        /// Returns a System.Version for the site's server, taking no argument other than the
        /// SiteIdentifier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        System.Version GetServerVersion(
            SiteIdentifier siteIdentifier);

        /// <summary>
        /// Each VM maps to a sequence of strings, so a VM may report zero or several addresses.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        IDictionary<VMIdentifier, IEnumerable<string>> GetVmsIps(
            SiteIdentifier siteIdentifier,
            List<VMIdentifier> vmIdentifiers);
    }
}
