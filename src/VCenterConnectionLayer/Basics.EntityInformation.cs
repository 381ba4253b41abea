/*
 * Reads vCenter inventory through m_basicsConnector and turns the raw property rows into
 * EntityInformation objects for VMs, vApps, hosts, clusters, resource pools, datastores, networks
 * and folders. Most readers call GetDecendentMoRefsForMultipleTypes with a map from object type to
 * property names. Each returned row is an object array: the moRef at index 0, then the requested
 * properties in the order listed for that row's type, and the parsers pick values by those
 * positions. The only state shared across calls is m_disabledVMotionHostNics, which
 * EnableHostVMotion reads and then clears for the host. Collectors from
 * GetOrCreatePropertyCollector and CreateCollectorForTasks are meant to be handed back to
 * DestroyPropertyCollectorIfPossible and DestroyTasksCollector.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using Vim25Api;

using MorefKey = System.Tuple<string, string>;
using static System.FormattableString;
using static System.Array;
using System.Runtime.CompilerServices;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;

namespace VCenterConnectionLayer
{
	public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
	{
		#region IBasics methods
		/// <summary>
		/// Re-enables vMotion on the host's standard-switch candidate NICs whose device names were
		/// recorded in m_disabledVMotionHostNics under the host moRef's Value. NICs not in that
		/// record are left untouched.
		/// </summary>
		public void EnableHostVMotion(ManagedObjectReference hostMor)
		{
			List<string> disabledHostVmotionNicsIds;
			try
			{
				// The config manager supplies both the vMotion system, used to list candidate
				// NICs, and the virtual NIC manager, which performs the re-selection.
				var configMgr = GetHostConfigManager(hostMor);

				var netSysMor = configMgr.virtualNicManager;

				var vmotionNics = GetVMotionNics(configMgr);

				// When nothing was recorded for this host, the lookup leaves the list null and no
				// NIC is selected.
				m_disabledVMotionHostNics.TryGetValue(hostMor.Value, out disabledHostVmotionNicsIds);
				if (disabledHostVmotionNicsIds != null)
				{
					foreach (var vmotionNic in vmotionNics)
					{
						if (disabledHostVmotionNicsIds.Contains(vmotionNic.device))
						{
							s_logger.Info($"trying to enable nic {vmotionNic.device} for host {hostMor}", nameof(EnableHostVMotion));
							// Each recorded device is selected again for the "vmotion" NIC type
							// one at a time, so an exception on one device leaves the later
							// devices unselected.
							m_basicsConnector.SelectVnicForNicType(netSysMor, "vmotion", vmotionNic.device);
							s_logger.Info($"nic {vmotionNic.device} for host {hostMor} is enabled", nameof(EnableHostVMotion));
						}
					}
				}
			}
			finally
			{
				// The record is removed even if enabling failed, so each recorded set gets one
				// enable attempt. TryRemove on a host with no entry does nothing.
				m_disabledVMotionHostNics.TryRemove(hostMor.Value, out disabledHostVmotionNicsIds);
			}
		}

		/// <summary>
		/// Reads netConfig.candidateVnic through this class's GetDynamicProperty, which reports an
		/// error if the value is null. It keeps only NICs whose spec has no distributedVirtualPort,
		/// which are the ones not attached to a distributed switch.
		/// </summary>
		private IEnumerable<HostVirtualNic> GetVMotionNics(HostConfigManager configMgr)
		{
			var vmotionSystem = configMgr.vmotionSystem;

			var vmotionNetworkNics = GetDynamicProperty<HostVirtualNic[]>(vmotionSystem, "netConfig.candidateVnic");
			return vmotionNetworkNics.Where(t => t.spec.distributedVirtualPort == null);
		}

		/// <summary>
		/// Resolves the datacenter's hostFolder, then collects every ClusterComputeResource beneath
		/// it. Plain ComputeResource objects are not included.
		/// </summary>
		public ManagedObjectReference[] GetClusters(ManagedObjectReference datacenterMor)
		{
			var hostFolderMor = m_basicsConnector.GetMoRefProp(datacenterMor, "hostFolder");

			return ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(hostFolderMor, ManagedObjectType.ClusterComputeResource));
		}

		public ManagedObjectReference[] GetDatastores(ManagedObjectReference dcmor)
		{
			return m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(dcmor, "datastore");
		}

		/// <summary>
		/// Fetches "summary" for all given datastores in one connector call.
		/// </summary>
		public IEnumerable<DatastoreSummary> GetDatastoresSummary(IEnumerable<ManagedObjectReference> datastoreMors)
		{
			var datastoreSummaries = m_basicsConnector.GetDynamicPropertyForMultipleObjectsAsList<DatastoreSummary>(datastoreMors, "summary", true);
			// A null result from the connector becomes an empty list, so callers can always
			// enumerate the return value.
			return datastoreSummaries ?? new List<DatastoreSummary>();
		}

		/// <summary>
		/// Walks the whole datastore folder tree and maps each Datastore moRef to its summary. Each
		/// row is [moRef, summary] because only "summary" is requested.
		/// </summary>
		public Dictionary<ManagedObjectReference, DatastoreSummary> GetDatastoresSummary(ManagedObjectReference datastoreFolder)
		{
			var resultDictionary = new Dictionary<ManagedObjectReference, DatastoreSummary>();

			var result = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				datastoreFolder,
				new Dictionary<string, string[]>() { { "Datastore", new[] { "summary" } } },
				TraversalFlags.FullTraversal).ToArray();

			foreach (var row in result)
			{
				var rowArray = (object[])row;
				var dataStoreMoref = (ManagedObjectReference)rowArray[0];
				var datastoreSummary = (DatastoreSummary)rowArray[1];
				// Dictionary.Add throws if the same key is added twice, so this relies on the
				// traversal returning each datastore only once.
				resultDictionary.Add(dataStoreMoref, datastoreSummary);
			}

			return resultDictionary;
		}

		public ManagedObjectReference GetRootFolder()
		{
			// A null root folder is passed to Error rather than returned silently. Each wrapper
			// below follows the same pattern.
			var rootFolder = m_basicsConnector.GetRootFolder();
			if (rootFolder == null) Error("Failed to get root folder");
			return rootFolder;
		}

		public ManagedObjectReference GetVCenterSettings()
		{
			var rootSettings = m_basicsConnector.GetVCenterSettings();
			if (rootSettings == null) Error("Failed to get settings");
			return rootSettings;
		}

		/// <summary>
		/// Unlike GetDynamicPropertyOrNull, a null property value is reported through Error with
		/// the property name included.
		/// </summary>
		public T GetDynamicProperty<T>(ManagedObjectReference parent, string name)
		{
			var value = m_basicsConnector.GetDynamicProperty<T>(parent, name);
			if (value == null) Error("Failed to get dynamic property {0}", name);
			return value;

		}

		/// <summary>
		/// Null is a normal result here, for properties that may be unset.
		/// </summary>
		public T GetDynamicPropertyOrNull<T>(ManagedObjectReference parent, string name)
		{
			return m_basicsConnector.GetDynamicProperty<T>(parent, name);
		}

		/// <summary>
		/// Returns the folder's direct children ("childEntity"), not a recursive walk.
		/// </summary>
		public ManagedObjectReference[] GetFolderDescendants(ManagedObjectReference folderMor)
		{
			var objectContents = m_basicsConnector.GetObjectProperties(null, folderMor, new[] { "childEntity" });

			// Only one object and one property are requested, so the value sits in the first
			// propSet entry of the first object content.
			var vmProps = objectContents[0].propSet;
			return (ManagedObjectReference[])vmProps[0].val;
		}

		/// <summary>
		/// On API 4.0 every caller shares the connector's single collector. Otherwise a fresh
		/// collector is created from it, and the caller owns it and should release it through
		/// DestroyPropertyCollectorIfPossible.
		/// </summary>
		public ManagedObjectReference GetOrCreatePropertyCollector()
		{
			// 4.0 has a limation in filter size, so we need to create a new propertyCollector
			if (IsApiVersion40())
				return m_basicsConnector.PropertyCollector;
			else
				return m_basicsConnector.CreatePropertyCollector(m_basicsConnector.PropertyCollector);
		}

		public void DestroyPropertyCollectorIfPossible(ManagedObjectReference propertyCollector)
		{
			// Nothing is destroyed for null, on API 4.0, or when the argument matches the shared
			// collector by type and Value. This keeps the shared collector alive even if a caller
			// passes it back.
			if (propertyCollector == null || IsApiVersion40() ||
				(m_basicsConnector.PropertyCollector.type == propertyCollector.type && m_basicsConnector.PropertyCollector.Value == propertyCollector.Value)) return;

			m_basicsConnector.DestroyPropertyCollector(propertyCollector);
		}

		/// <summary>
		/// Creates a task history collector that only sees tasks in the running state.
		/// </summary>
		public ManagedObjectReference CreateCollectorForTasks()
		{
			TaskFilterSpec spec = new TaskFilterSpec();
			spec.state = new TaskInfoState[] { TaskInfoState.running };
			// The page size comes from the tweak and is cast to int for the connector call.
			int maxCount = (int)m_tweaksRepository.ZalrolinTasksCollectorPageSize;
			var collector = m_basicsConnector.CreateCollectorForTasks(spec, maxCount);
			return collector;
		}

		public void DestroyTasksCollector(ManagedObjectReference tasksCollector)
		{
			// A null collector is accepted so cleanup code can call this without checking first.
			if (tasksCollector == null) return;
			m_basicsConnector.DestroyCollector(tasksCollector);
		}

		/// <summary>
		/// Registers the vmx file as a VM in vmFolder on the given host, placing it in that host's
		/// resource pool.
		/// </summary>
		public ManagedObjectReference RegisterVM(ManagedObjectReference vmFolder, string vmxPathWithDatastore, string vmName, ManagedObjectReference host)
		{
			try
			{
				var result = m_basicsConnector.RegisterVmTask(vmFolder, vmxPathWithDatastore, vmName, GetHostResourcePool(host), host);
				// The new VM's moRef is read from the returned task's "info".result.
				var resultInfo = m_basicsConnector.GetDynamicProperty<TaskInfo>(result, "info");
				return (ManagedObjectReference)resultInfo.result;
			}
			catch (VMwareFaultException e)
			{
				// VMware faults are passed to HandleVMwareFault with the VM name. Null is returned
				// only if that handler returns normally.
				HandleVMwareFault("Failed to create " + vmName, e);
				return null;
			}
		}

		public void UnregisterVM(ManagedObjectReference vm)
		{
			m_basicsConnector.UnregisterVM(vm);
		}

		/// <summary>
		/// Logs the current user's effective roles on the root folder and checks them for the
		/// system-administrator role id.
		/// </summary>
		public bool IsCurrentUserAdministrator()
		{
			var roles = GetEffectiveRoleOfRootFolder();
			s_logger.Info("Effective Roles of current user {0}", Utils.ListAsString(roles), nameof(IsCurrentUserAdministrator));
			return roles.Contains(AuthManager.SYSTEM_ADMIN_ROLE_ID);
		}
		#endregion

		/// <summary>
		/// Returns a list of moRefs that are under our protection (in terms of vms) and discovered by VC as unknown (inaccessible).
		/// </summary>
		/// <returns>a list of unknown VMs</returns>
		public List<ManagedObjectReference> GetUnknownVms(ManagedObjectReference vmFolder)
		{
			// A VM counts as unknown exactly when
			// CreateVirtualMachineEntityInformationFromEntityFields returns null, which happens
			// for a missing config or a blank uuid/instanceUuid. When UseResilientReflection is
			// on, that method never returns null, so the list stays empty.
			var unknownVms = new List<ManagedObjectReference>();

			var result = GetEntitiesInVmFolder(vmFolder);

			foreach (var element in result)
			{
				var entityFields = (object[])element;

				var moRef = (ManagedObjectReference)entityFields[0];
				// vApp and Folder rows are ignored because they have a different row layout and
				// are never unknown VMs.
				if (moRef.type.Equals(c_entityVirtualMachineType))
				{
					var vmEntityInformation = CreateVirtualMachineEntityInformationFromEntityFields(entityFields);
					if (vmEntityInformation != null) continue;

					unknownVms.Add(moRef);
				}
			}

			return unknownVms;
		}

		/// <summary>
		/// Shared query for the VM-folder readers. VM rows use s_vmEntityFields, and vApp rows give
		/// [moRef, name, parentFolder, parent, config, vAppConfig, owner, parentVApp].
		/// FullTraversalWithoutFolders is passed as the traversal flag, yet Folder rows are still
		/// parsed by the callers.
		/// </summary>
		protected object[] GetEntitiesInVmFolder(ManagedObjectReference vmFolder)
		{
			return m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
							vmFolder,
							new Dictionary<string, string[]>
							{
								{ c_entityVirtualMachineType, s_vmEntityFields } ,
								{ ManagedObjectType.VirtualApp, new[] { "name", "parentFolder", "parent", "config", "vAppConfig", "owner", "parentVApp" } },
								{ ManagedObjectType.Folder, new[] { "name", "parent" } }
							},
							TraversalFlags.FullTraversalWithoutFolders).ToArray();
		}

		#region Methods for DB initialization

		/// <summary>
		/// Returns information about all the entities on the VC which are located under the provided moRef which
		/// describes a folder which contains VMs. Currently, the entities which are considered to be relevant are - VMs,
		/// Folders and VirtualApps.
		/// </summary>
		/// <returns> The required entity information in an IEnumerable of BasicEntityInformation inheritance tree objects</returns>
		public IEnumerable<EntityInformation.BasicEntityInformation> GetVMFolderDescendantEntityInformation(ManagedObjectReference vmFolder)
		{
			// Builds entity information for every VM, vApp and folder row under the VM folder.
			// Rows of any other type are skipped.
			var resultListOfInformation = new List<EntityInformation.BasicEntityInformation>();

			var result = GetEntitiesInVmFolder(vmFolder);

			foreach (var element in result)
			{
				var entityFields = (object[])element;

				var moRef = (ManagedObjectReference)entityFields[0];
				var name = (string)entityFields[1];
				if (moRef.type.Equals(c_entityVirtualMachineType))
				{
					var vmEntityInformation = CreateVirtualMachineEntityInformationFromEntityFields(entityFields);
					// Only VMs the factory accepts are added. Rejected ones are the ones
					// GetUnknownVms reports.
					if (vmEntityInformation == null) continue;

					resultListOfInformation.Add(vmEntityInformation);
				}
				else if (moRef.type.Equals(ManagedObjectType.VirtualApp))
				{
					// Indices follow the vApp property list: 2 is parentFolder, 3 is the "parent"
					// resource pool, and 4 is the resource config, and so on.
					var parentFolder = (ManagedObjectReference)entityFields[2];
					var resourcePool = (ManagedObjectReference)entityFields[3];
					var configSpec = (ResourceConfigSpec)entityFields[4];
					var vAppConfigInfo = (VAppConfigInfo)entityFields[5];
					var owner = (ManagedObjectReference)entityFields[6];
					var parentVApp = (ManagedObjectReference)entityFields[7];

					// vApps with either configuration missing are logged and left out of the
					// result.
					if (configSpec == null)
						s_logger.Info("Null configuration for vApp {0} - skipping", moRef.Value, nameof(GetVMFolderDescendantEntityInformation));
					else if (vAppConfigInfo == null)
						s_logger.Info("Null vApp configuration for vApp {0} - skipping", moRef.Value, nameof(GetVMFolderDescendantEntityInformation));
					else
						resultListOfInformation.Add(new EntityInformation.VAppEntityInformation(moRef, parentFolder, resourcePool, name, configSpec, vAppConfigInfo, owner, parentVApp, vmFolder));
				}
				else if (moRef.type.Equals(ManagedObjectType.Folder))
				{
					var grandFather = (ManagedObjectReference)entityFields[2];
					// A folder's parent is kept as the sub-folder link only when it is itself a
					// Folder. For example, a top folder under a datacenter gets null there but
					// still carries the datacenter as grandFather.
					var subFolder = grandFather.type.Equals(ManagedObjectType.Folder) ? grandFather : null;
					resultListOfInformation.Add(new EntityInformation.BasicEntityInformation(moRef, subFolder, grandFather, name));
				}
			}

			return resultListOfInformation;
		}

		/// <summary>
		/// Expects a VM row with index 1 name, 2 parent folder, 3 resource pool, 4 runtime, 5
		/// summary, 6 config, 7 guest, 8 layoutEx and 9 a resource-config moRef. Returns null only
		/// for a missing config or blank uuids, and only when resilient reflection is off.
		/// </summary>
		private static EntityInformation.VirtualMachineEntityInformation CreateVirtualMachineEntityInformationFromEntityFields(IList<object> entityFields)
		{
			var moRef = (ManagedObjectReference)entityFields[0];
			var name = (string)entityFields[1];
			var parentFolder = (ManagedObjectReference)entityFields[2];
			var resourcePool = (ManagedObjectReference)entityFields[3];
			var runtimeInfo = (VirtualMachineRuntimeInfo)entityFields[4];
			var summary = (VirtualMachineSummary)entityFields[5];
			var config = (VirtualMachineConfigInfo)entityFields[6];
			var guestInfo = (GuestInfo)entityFields[7];
			var layoutEx = (VirtualMachineFileLayoutEx)entityFields[8];
			var resourceConfig = (ManagedObjectReference)entityFields[9];

			// With UseResilientReflection on, incomplete VMs are still returned with the missing
			// parts set to null. With it off they are dropped.
			var useMinimalReflection = Tweaks.Get<ZTweaksRepository>().UseResilientReflection.Value;

			if (config == null)
			{
				// The extra format argument is empty in resilient mode and " - skipping"
				// otherwise, so the log line shows whether the VM was dropped.
				s_logger.Info("Null configuration for VM {0} {1}", moRef.Value, useMinimalReflection ? "" : " - skipping", nameof(CreateVirtualMachineEntityInformationFromEntityFields));
				// We prefer not to use this type of VM because it might be in an invalid state in vc and can't provide the essential information we need
				return useMinimalReflection ?
					new EntityInformation.VirtualMachineEntityInformation(moRef, parentFolder, resourcePool, name, runtimeInfo, summary, null, guestInfo, null, layoutEx, null) :
					null;
			}
			else if (string.IsNullOrWhiteSpace(config.uuid) || string.IsNullOrWhiteSpace(config.instanceUuid))
			{
				// config exists here, so it is still passed on, but no VMUuids or resource config
				// is built because a blank id cannot be normalized.
				s_logger.Info("Null uuid/instanceUuid for VM {0} {1}. Uuid = '{2}', instanceUuid = '{3}'",
					moRef.Value, useMinimalReflection ? "" : " - skipping", config.uuid, config.instanceUuid, nameof(CreateVirtualMachineEntityInformationFromEntityFields));

				// We prefer not to use this type of VM because it doesn't have a uuid a there for can't get DB from VC
				return useMinimalReflection ?
					new EntityInformation.VirtualMachineEntityInformation(moRef, parentFolder, resourcePool, name, runtimeInfo, summary, config, guestInfo, null, layoutEx, null) :
					null;
			}

			// Only a complete VM gets VMUuids built from both normalized ids, together with its
			// resource-config moRef.
			return new EntityInformation.VirtualMachineEntityInformation(
				moRef
				, parentFolder
				, resourcePool
				, name
				, runtimeInfo
				, summary
				, config
				, guestInfo
				, new VMUuids(NormalizeUuid(config.uuid), NormalizeUuid(config.instanceUuid))
				, layoutEx
				, resourceConfig);
		}

		/// <summary>
		/// Reads the same VM fields for one VM without traversing, so the VM's own row is the only
		/// expected result.
		/// </summary>
		public EntityInformation.VirtualMachineEntityInformation GetVmEntityInformation(ManagedObjectReference vmMor)
		{
			var result = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
								vmMor,
								new Dictionary<string, string[]> { { c_entityVirtualMachineType, s_vmEntityFields } },
								TraversalFlags.NoTraversal).ToArray();
			// An empty result means vCenter returned no row for this moRef. It is logged and null
			// is returned.
			if (result.Length == 0)
			{
				s_logger.Error("VM {0} not found", vmMor, nameof(GetVmEntityInformation));
				return null;
			}

			// Only the first row is used, and it goes through the same rules as folder-wide
			// discovery, so this can also return null.
			var entityFields = (object[])result.First();
			return CreateVirtualMachineEntityInformationFromEntityFields(entityFields);
		}

		#region Methods for DB initialization

		/// <summary>
		/// Returns information about all the entities on the VC which are located under the provided moRef which
		/// describes a folder which contains hosts. Currently, the entities which are considered to be relevant are - hosts,
		/// clusters/computeResources, folders and resourcePools.
		/// </summary>
		/// <returns> The required entity information in an IEnumerable of BasicEntityInformation inheritance tree objects</returns>
		public IEnumerable<EntityInformation.BasicEntityInformation> GetHostFolderDescendantEntityInformation(ManagedObjectReference hostFolder, bool includeSubFolders)
		{
			// Builds entity information for clusters and compute resources, hosts, folders and
			// resource pools under a host folder. With includeSubFolders false,
			// FullTraversalWithoutFolders is passed instead of FullTraversal.
			var resultListOfInformation = new List<EntityInformation.BasicEntityInformation>();

			// Get all the required data from VC
			var traversalFlag = (includeSubFolders) ? TraversalFlags.FullTraversal : TraversalFlags.FullTraversalWithoutFolders;

			// Cluster and ComputeResource share one property list, so one parser serves both. Host
			// rows hold 3 config, 4 vm, 5 datastore, 6 network, 7 hardware and 8 runtime.
			// Resource-pool rows hold 3 child pools, 4 config and 5 vm.
			var result = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				hostFolder,
				new Dictionary<string, string[]> {
					{ ManagedObjectType.ClusterComputeResource, new[] { "name", "parent", "host", "datastore", "network", "resourcePool", "environmentBrowser" } },
					{ ManagedObjectType.ComputeResource , new[] { "name", "parent", "host", "datastore", "network", "resourcePool", "environmentBrowser" } },
					{ ManagedObjectType.HostSystem, new[] { "name", "parent", "config", "vm", "datastore", "network", "hardware", "runtime" }},
					{ ManagedObjectType.Folder, new[] { "name", "parent" } },
					{ ManagedObjectType.ResourcePool , new[] { "name", "parent", "resourcePool" , "config", "vm" } }},
				traversalFlag).ToArray();

			// Iterate on the results, parse them and populate the resultListOfInformation
			foreach (var element in result)
			{
				var resultArray = (object[])element;

				// Every row type starts with moRef, name and parent, so these three are read
				// before the type is known.
				var entityFields = new Dictionary<string, object>
				{
					{"moRef", (ManagedObjectReference)resultArray[0]},
					{"name", (string)resultArray[1]},
					{"parent", (ManagedObjectReference)resultArray[2]}
				};

				if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.ClusterComputeResource) ||
					((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.ComputeResource))
				{
					// Indices 3 to 7 line up with host, datastore, network, resourcePool and
					// environmentBrowser in the compute-resource property list.
					entityFields.Add("hosts", (ManagedObjectReference[])resultArray[3]);
					entityFields.Add("datastores", (ManagedObjectReference[])resultArray[4]);
					entityFields.Add("networks", (ManagedObjectReference[])resultArray[5]);
					entityFields.Add("resourcePool", (ManagedObjectReference)resultArray[6]);
					entityFields.Add("environmentBrowser", (ManagedObjectReference)resultArray[7]);

					// The folder argument is null. The cluster's parent goes in the next parameter
					// after it.
					resultListOfInformation.Add(new EntityInformation.ComputeResourceEntityInformation(
							(ManagedObjectReference)entityFields["moRef"],
							(ManagedObjectReference)entityFields["parent"],
							null,
							(string)entityFields["name"],
							(ManagedObjectReference[])entityFields["hosts"],
							(ManagedObjectReference[])entityFields["datastores"],
							(ManagedObjectReference[])entityFields["networks"],
							(ManagedObjectReference)entityFields["resourcePool"],
							(ManagedObjectReference)entityFields["environmentBrowser"]));
				}
				else if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.HostSystem))
				{
					entityFields.Add("configInfo", (HostConfigInfo)resultArray[3]);
					entityFields.Add("vms", (ManagedObjectReference[])resultArray[4]);
					entityFields.Add("datastores", (ManagedObjectReference[])resultArray[5]);  // list of moRefs of datastores
					entityFields.Add("networks", (ManagedObjectReference[])resultArray[6]);  // list of moRefs of networks
					entityFields.Add("hardware", (HostHardwareInfo)resultArray[7]);
					entityFields.Add("runtime", (HostRuntimeInfo)resultArray[8]);

					var configInfo = (HostConfigInfo)entityFields["configInfo"];
					// A host with a null config is only warned about. It is still added, so
					// consumers must handle null HostConfigInfo.
					if (configInfo == null)
					{
						s_logger.Warn("Null HostConfigInfo for host {0}. There is a known VC bug which requires restarting VC in order to get HostConfigInfo again.", ((ManagedObjectReference)entityFields["moRef"]).Value, nameof(GetHostFolderDescendantEntityInformation));
					}

					resultListOfInformation.Add(new EntityInformation.HostEntityInformation(
							(ManagedObjectReference)entityFields["moRef"],
							null, // host has no folder as a parent object
							(ManagedObjectReference)entityFields["parent"],
							(string)entityFields["name"],
							configInfo,
							(ManagedObjectReference[])entityFields["vms"],
							(ManagedObjectReference[])entityFields["datastores"],
							(ManagedObjectReference[])entityFields["networks"],
							(HostHardwareInfo)entityFields["hardware"],
							(HostRuntimeInfo)entityFields["runtime"]));
				}
				else if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.Folder))
				{
					var grandFather = (ManagedObjectReference)entityFields["parent"];
					var subFolder = grandFather.type.Equals(ManagedObjectType.Folder) ? grandFather : null;
					resultListOfInformation.Add(new EntityInformation.BasicEntityInformation(
														(ManagedObjectReference)entityFields["moRef"],
														subFolder,
														grandFather,
														(string)entityFields["name"]));
				}
				else if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.ResourcePool))
				{
					// A resource pool's "parent" is the owning pool or compute resource. The
					// pool's own "resourcePool" property at index 3 lists its child pools.
					var resourcePool = (ManagedObjectReference)entityFields["parent"];

					entityFields.Add("resourcePool", (ManagedObjectReference[])resultArray[3]);
					entityFields.Add("config", (ResourceConfigSpec)resultArray[4]);
					entityFields.Add("vm", (ManagedObjectReference[])resultArray[5]);

					resultListOfInformation.Add(new EntityInformation.ResourcePoolEntityInformation(
						(ManagedObjectReference)entityFields["moRef"],
						resourcePool,
						(string)entityFields["name"],
						(ManagedObjectReference[])entityFields["resourcePool"],
						(ResourceConfigSpec)entityFields["config"],
						(ManagedObjectReference[])entityFields["vm"]));
				}
			}

			// Return the IEnumerable of the required information
			return resultListOfInformation;
		}
		#endregion

		/// <summary>
		/// Returns information about all the entities on the VC which are located under the provided moRef which
		/// describes a folder which contains datastores. Currently, the entities which are considered to be relevant are -
		/// datastores and folders.
		/// </summary>
		/// <returns> The required entity information in an IEnumerable of BasicEntityInformation inheritance tree objects</returns>
		public IEnumerable<EntityInformation.BasicEntityInformation> GetDatastoresInformationFromDatacenter(ManagedObjectReference datastoreFolder)
		{
			// Builds entity information for datastores, folders and, on newer APIs, storage pods
			// under a datastore folder.
			var tempBasicEntityList = new List<EntityInformation.BasicEntityInformation>();

			var propertyTypes = new Dictionary<string, string[]>
			{
					{ ManagedObjectType.Datastore, new[] { "name", "parent", "info", "summary", "host" } },
					{ ManagedObjectType.Folder, new[] { "name", "parent" } }
			};
			if (IsApiVersionGreaterThan5X())
			{
				// StoragePod is added to the query only when IsApiVersionGreaterThan5X is true, so
				// older vCenters are never asked for that type.
				propertyTypes[ManagedObjectType.StoragePod] = new[] { "name", "parent" };
			}

			// Get all the required data from VC
			var result = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				datastoreFolder,
				propertyTypes,
				TraversalFlags.FullTraversal).ToArray();

			// Iterate on the results, parse them and populate the tempBasicEntityList
			foreach (var element in result)
			{
				var resultArray = (object[])element;

				var entityFields = new Dictionary<string, object>
				{
					{ "moRef", (ManagedObjectReference)resultArray[0] },
					{ "name", (string)resultArray[1] },
					{ "parent", (ManagedObjectReference)resultArray[2] }
				};

				// Handle datastores
				if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.Datastore))
				{
					// Indices 3 to 5 line up with info, summary and host. The host mounts are
					// DatastoreHostMount entries.
					entityFields.Add("info", (DatastoreInfo)resultArray[3]);
					entityFields.Add("summary", (DatastoreSummary)resultArray[4]);
					entityFields.Add("hosts", (DatastoreHostMount[])resultArray[5]);  // list of moRefs of hosts

					// The parent, whether a folder or a storage pod, is passed as both the folder
					// and the parent.
					tempBasicEntityList.Add(new EntityInformation.DatastoreEntityInformation(
							(ManagedObjectReference)entityFields["moRef"],
							(ManagedObjectReference)entityFields["parent"],
							(ManagedObjectReference)entityFields["parent"],
							(string)entityFields["name"],
							(DatastoreInfo)entityFields["info"],
							(DatastoreSummary)entityFields["summary"],
							((DatastoreHostMount[])entityFields["hosts"]).ToList()));
				}
				else if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.StoragePod))
				{
					// A storage pod is stored as a plain entity with its parent in both slots.
					tempBasicEntityList.Add(new EntityInformation.BasicEntityInformation(
														(ManagedObjectReference)entityFields["moRef"],
														(ManagedObjectReference)entityFields["parent"],
														(ManagedObjectReference)entityFields["parent"],
														(string)entityFields["name"]));
				}
				else
				{
					// Any row that is neither a datastore nor a storage pod is treated as a
					// folder. A parent that is not a Folder, such as the datacenter, becomes null
					// in both slots, unlike the VM and host readers, which keep it as grandFather.
					var grandFather = (ManagedObjectReference)entityFields["parent"];
					if (!grandFather.type.Equals(ManagedObjectType.Folder))
					{
						grandFather = null; // orphanFolder, Folder as RootFolder
					}
					tempBasicEntityList.Add(new EntityInformation.BasicEntityInformation(
														(ManagedObjectReference)entityFields["moRef"],
														grandFather,
														grandFather,
														(string)entityFields["name"]));
				}
			}

			// Return the IEnumerable of the required information
			return tempBasicEntityList;
		}

		public IEnumerable<EntityInformation.BasicEntityInformation> GetNetworksInformation(ManagedObjectReference rootNetworkFolder)
		{
			// Builds entity information for standard networks, distributed port groups,
			// distributed switches, opaque networks and folders under the network folder.
			var networkEntitiesInformationList = new List<EntityInformation.BasicEntityInformation>();
			// Get summaries of all relevant entities on the network folder
			var entitySummaries = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				rootNetworkFolder,
				new Dictionary<string, string[]>
				{
					{ ManagedObjectType.Network, new[] { "name", "parent" } },
					{ ManagedObjectType.DistributedVirtualPortgroup, new[] { "name", "parent", "config", "key" } },
					{ ManagedObjectType.DistributedVirtualSwitch, new[] { "name", "parent", "config" } },
					{ ManagedObjectType.VmwareDistributedVirtualSwitch, new[] { "name", "parent", "config" } },
					{ ManagedObjectType.Folder, new[] { "name", "parent" } }
				},
				TraversalFlags.FullTraversal).ToArray();
			// Opaque networks are queried separately so that a SoapException from a vCenter that
			// lacks the type only drops those rows. It is logged, and the other network entities
			// are still returned.
			try
			{
				// not supported by the VC version there will be a failure
				var opaqueNetworkEntitySummaries = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
																			rootNetworkFolder,
																			new Dictionary<string, string[]>
																			{
																				{ ManagedObjectType.OpaqueNetwork, new[] { "name", "parent", "summary" } }
																			},
																			TraversalFlags.FullTraversal).ToArray();
				// Opaque rows are appended after the main rows and parsed in the same loop, with
				// "summary" at index 3.
				entitySummaries = entitySummaries.Concat(opaqueNetworkEntitySummaries).ToArray();
			}
			catch (SoapException e)
			{
				s_logger.Info(e, "Opaque network type is not supported by VC", nameof(GetNetworksInformation));
			}

			// Iterate on the resultsand parse each entity accordingly
			foreach (var element in entitySummaries)
			{
				var resultArray = (object[])element;

				var entityFields = new Dictionary<string, object>
				{
					{"moRef", (ManagedObjectReference)resultArray[0]},
					{"name", (string)resultArray[1]},
					{"parent", (ManagedObjectReference)resultArray[2]}
				};

				if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.Folder))
				{
					var grandFather = (ManagedObjectReference)entityFields["parent"];
					// For network folders the parent goes in both slots, but only when it is a
					// Folder. Otherwise both are null.
					var subFolder = grandFather.type.Equals(ManagedObjectType.Folder) ? grandFather : null;
					networkEntitiesInformationList.Add(new EntityInformation.BasicEntityInformation(
																			(ManagedObjectReference)entityFields["moRef"],
																			subFolder,
																			subFolder,
																			(string)entityFields["name"]));
				}
				else // Non Folder - entity
				{
					// Network rows request only name and parent, so they have no index 3. Every
					// other type carries its config or summary there, and it is passed on untyped.
					object localNetworkSummary = null;
					// Get network summary only if is not a network
					if (!((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.Network))
					{
						entityFields.Add("summary", resultArray[3]);
						localNetworkSummary = entityFields["summary"];
					}

					// Port groups also carry "key" at index 4. Distributed switches of either type
					// fall through to the final branch and become NetworkEntityInformation with
					// their config as the summary.
					if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.DistributedVirtualPortgroup))
					{
						entityFields.Add("key", (string)resultArray[4]);
						networkEntitiesInformationList.Add(new EntityInformation.DistributedVirtualPortgroupEntityInformation(
																					(ManagedObjectReference)entityFields["moRef"],
																					(ManagedObjectReference)entityFields["parent"],
																					(ManagedObjectReference)entityFields["parent"],
																					(string)entityFields["name"],
																					localNetworkSummary,
																					(string)entityFields["key"]));
					}
					else if (((ManagedObjectReference)entityFields["moRef"]).type.Equals(ManagedObjectType.OpaqueNetwork))
					{
						networkEntitiesInformationList.Add(new EntityInformation.OpaqueNetworkEntityInformation(
																					(ManagedObjectReference)entityFields["moRef"],
																					(ManagedObjectReference)entityFields["parent"],
																					(ManagedObjectReference)entityFields["parent"],
																					(string)entityFields["name"],
																					localNetworkSummary));
					}
					else // non-opaque network (and not a folder)
					{
						networkEntitiesInformationList.Add(new EntityInformation.NetworkEntityInformation(
																					(ManagedObjectReference)entityFields["moRef"],
																					(ManagedObjectReference)entityFields["parent"],
																					(ManagedObjectReference)entityFields["parent"],
																					(string)entityFields["name"],
																					localNetworkSummary));
						}
				}
			}

			return networkEntitiesInformationList;
		}

		/// <summary>
		/// Returns information about all the folders on the VC which are located under the VM folder of the provided datacenter.
		/// </summary>
		/// <returns> The required entity information in an IEnumerable of BasicEntityInformation inheritance tree objects</returns>
		public IEnumerable<EntityInformation.BasicEntityInformation> GetVmFoldersInformationFromDatacenter(ManagedObjectReference datacenter)
		{
			// Lists only the folders beneath the datacenter's vmFolder. VMs and vApps are not read
			// here.
			var tempBasicEntityFolderList = new List<EntityInformation.BasicEntityInformation>();

			var moRef = m_basicsConnector.GetMoRefProp(datacenter, "vmFolder");

			// Get all the required data from VC
			var result = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				moRef,
				new Dictionary<string, string[]> { { ManagedObjectType.Folder, new[] { "name", "parent" } } },
				TraversalFlags.FullTraversal).ToArray();

			// Iterate on the results, parse them and populate the entityFolderList
			foreach (var element in result)
			{
				var resultArray = (object[])element;

				var entityFields = new Dictionary<string, object>
				{
					{ "moRef", (ManagedObjectReference)resultArray[0] },
					{ "name", (string)resultArray[1] },
					{ "parent", (ManagedObjectReference)resultArray[2] }
				};

				// The parent is always kept as the grandFather argument. It is also the sub-folder
				// link only when it is a Folder, so a folder directly under the datacenter gets
				// null there.
				var folderObj = (ManagedObjectReference)entityFields["parent"];
				ManagedObjectReference subFolder;
				if (folderObj.type.Equals(ManagedObjectType.Folder))
				{
					subFolder = folderObj;
				}
				else
				{
					subFolder = null; // Orphan-Folder, Folder as RootFolder
				}

				tempBasicEntityFolderList.Add(new EntityInformation.BasicEntityInformation(
													(ManagedObjectReference)entityFields["moRef"],
													subFolder,
													folderObj,
													(string)entityFields["name"]));
			}

			// Return the IEnumerable of the required information
			return tempBasicEntityFolderList;
		}

		/// <summary>
		/// Same port-group query and row layout as in GetNetworksInformation, but without the other
		/// network types or the opaque-network fallback.
		/// </summary>
		public IEnumerable<EntityInformation.DistributedVirtualPortgroupEntityInformation> GetDistributedVirtualPortgroupEntities(ManagedObjectReference rootNetworkFolder)
		{
			var distributedVirtualPortgroupEntitiesInformationList = new List<EntityInformation.DistributedVirtualPortgroupEntityInformation>();

			var dvpgEntityInformation = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(
				rootNetworkFolder,
				new Dictionary<string, string[]> { { ManagedObjectType.DistributedVirtualPortgroup, new[] { "name", "parent", "config", "key" } } },
				TraversalFlags.FullTraversal).ToArray();

			// Iterate on the entities to create the information objects
			foreach (var element in dvpgEntityInformation)
			{
				var resultArray = (object[])element;

				var entityFields = new Dictionary<string, object>
				{
					{ "moRef", (ManagedObjectReference)resultArray[0] },
					{ "name", (string)resultArray[1] },
					{ "parent", (ManagedObjectReference)resultArray[2] },
					{ "summary", resultArray[3] },
					{ "key", (string)resultArray[4] }
				};
				// The port group's config, at index 3, is passed on as the summary object, and the
				// parent is used for both the folder and the parent.
				distributedVirtualPortgroupEntitiesInformationList.Add(new EntityInformation.DistributedVirtualPortgroupEntityInformation(
																			(ManagedObjectReference)entityFields["moRef"],
																			(ManagedObjectReference)entityFields["parent"],
																			(ManagedObjectReference)entityFields["parent"],
																			(string)entityFields["name"],
																			entityFields["summary"],
																			(string)entityFields["key"]
					));
			}
			return distributedVirtualPortgroupEntitiesInformationList;
		}

		/// <summary>
		/// Delegates to the connector. Unlike GetNetworksInformation, this catches no
		/// SoapException, so any failure from the connector reaches the caller.
		/// </summary>
		public IEnumerable<EntityInformation.OpaqueNetworkEntityInformation> GetOpaqueNetworkEntities(ManagedObjectReference rootNetworkFolder)
		{
			return m_basicsConnector.GetOpaqueNetworkEntities(rootNetworkFolder);
		}

		#endregion

		/// <summary>
		/// Starts the recursive field read at the root folder, so a missing root folder is reported
		/// through GetRootFolder's error path before any fields are read.
		/// </summary>
		public Dictionary<ManagedObjectReference, object[]> RecursivelyGetFields(Dictionary<string, string[]> fields)
		{
			return RecursivelyGetFields(GetRootFolder(), fields);
		}
	}
}
