/*
 * Creates virtual machines from an existing VirtualMachineConfigInfo, finds where objects sit in
 * the vCenter inventory, switches per-VM Storage DRS settings on a storage pod, and deletes or
 * renames VMs. Creation turns the config info into a config spec, tags it with
 * AddManagedByToConfigSpec, starts a server task through m_basicsConnector and reads the new VM
 * reference from GetTaskInfo. The inventory lookups read single properties such as "parent",
 * "parentFolder", "resourcePool", "owner" and "runtime". When a VM has no plain parent, they fall
 * back to the vApp that holds it. Failures go to HandleVMwareFault or Error, and the null returns
 * after the catch blocks are reached only when those helpers return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vim25Api;
using Ixdavan.Infra.Diagnostics;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
	public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
	{
		/// <summary>
		/// Places the VM on host in rpMor, or in the root pool of the host's compute resource when
		/// rpMor is null. The folder check runs inside the try block, so its ArgumentException is
		/// caught by the general catch below and passed to Error. config must not be null, because
		/// config.name is read on every path, including both catch blocks.
		/// </summary>
		public ManagedObjectReference CreateVMFromConfigInFolder(VirtualMachineConfigInfo config, ManagedObjectReference host, ManagedObjectReference vmDestinationFolder, ManagedObjectReference rpMor)
		{
			try
			{
				VirtualMachineConfigSpec configSpec = CreateVMConfigSpecFromVMConfigInfo(config);
				AddManagedByToConfigSpec(configSpec);

				if (vmDestinationFolder == null)
				{
					string err = "Null Destination folder for vm " + config.name;
					s_logger.Info(err);
					throw new System.ArgumentException(err);
				}

				// GetHostResourcePool is called only when no pool was given.
				var rp = rpMor ?? GetHostResourcePool(host);

				ManagedObjectReference taskRef = m_basicsConnector.CreateVM_Task(vmDestinationFolder, configSpec, rp, host);
				// The finished task's result is cast straight to a reference, so the task is
				// expected to return the new VM reference.
				ManagedObjectReference result = (ManagedObjectReference) GetTaskInfo(taskRef).result;
				s_logger.Info("VM was created successfully, name={0}, id={1}", config.name, result.Value);
				return result;
			}
			catch (VMwareFaultException vex)
			{
				HandleVMwareFault("VM '" + config.name + "' could not be created", vex);
			}
			catch (Exception ex)
			{
				Error(ex, "VM '{0}' could not be created", config.name);
			}

			return null;
		}

		/// <summary>
		/// Follows the same flow as the folder variant, but the vApp creates the child VM, so
		/// neither a folder nor a resource pool is resolved here.
		/// </summary>
		public ManagedObjectReference CreateVMFromConfigInVApp(VirtualMachineConfigInfo config, ManagedObjectReference host, ManagedObjectReference vAppMor)
		{

			try
			{
				VirtualMachineConfigSpec configSpec = CreateVMConfigSpecFromVMConfigInfo(config);
				AddManagedByToConfigSpec(configSpec);

				ManagedObjectReference taskRef = m_basicsConnector.CreateChildVM_Task(host, vAppMor, configSpec);
				ManagedObjectReference result = (ManagedObjectReference) GetTaskInfo(taskRef).result;
				s_logger.Info("VM was created successfully, name={0}, id={1}, vApp={2}", config.name, result.Value, vAppMor.Value);
				return result;
			}
			catch (VMwareFaultException vex)
			{
				HandleVMwareFault("VM '" + config.name + "' could not be created", vex);
			}
			catch (Exception ex)
			{
				Error(ex, "VM '{0}' could not be created", config.name);
			}
			return null;
		}

		/// <summary>
		/// Copies most config fields one to one and turns every existing hardware device into an
		/// "add" change. Memory and CPU count are taken from config.hardware. NPIV and vApp
		/// settings are cleared. For example, a config with 3 devices yields a deviceChange array
		/// of length 3, and each entry has operation add.
		/// </summary>
		private static VirtualMachineConfigSpec CreateVMConfigSpecFromVMConfigInfo(VirtualMachineConfigInfo vmConfigInfo)
		{
			VirtualMachineConfigSpec vmConfigSpec = new VirtualMachineConfigSpec();

			vmConfigSpec.alternateGuestName = vmConfigInfo.alternateGuestName;
			vmConfigSpec.annotation = vmConfigInfo.annotation;
			vmConfigSpec.bootOptions = vmConfigInfo.bootOptions;
			vmConfigSpec.changeTrackingEnabled = vmConfigInfo.changeTrackingEnabled;
			vmConfigSpec.changeTrackingEnabledSpecified = vmConfigInfo.changeTrackingEnabledSpecified;
			vmConfigSpec.changeVersion = vmConfigInfo.changeVersion;
			vmConfigSpec.consolePreferences = vmConfigInfo.consolePreferences;
			vmConfigSpec.cpuAffinity = vmConfigInfo.cpuAffinity;
			vmConfigSpec.cpuAllocation = vmConfigInfo.cpuAllocation;
			// A null mask leaves cpuFeatureMask unset. Otherwise each HostCpuIdInfo is wrapped in
			// its own spec entry, in the same order.
			if (vmConfigInfo.cpuFeatureMask != null)
			{
				vmConfigSpec.cpuFeatureMask = vmConfigInfo.cpuFeatureMask.Select((HostCpuIdInfo cpuFeature) => new VirtualMachineCpuIdInfoSpec {info = cpuFeature})
					.ToArray();
			}
			vmConfigSpec.cpuHotAddEnabled = vmConfigInfo.cpuHotAddEnabled;
			vmConfigSpec.cpuHotAddEnabledSpecified = vmConfigInfo.cpuHotAddEnabledSpecified;
			vmConfigSpec.cpuHotRemoveEnabled = vmConfigInfo.cpuHotRemoveEnabled;
			vmConfigSpec.cpuHotRemoveEnabledSpecified = vmConfigInfo.cpuHotRemoveEnabledSpecified;
			// hardware.device must not be null, since its Length sizes the array and bounds the
			// loop.
			vmConfigSpec.deviceChange = new VirtualDeviceConfigSpec[vmConfigInfo.hardware.device.Length];
			for (int devIdx = 0; devIdx < vmConfigInfo.hardware.device.Length; devIdx++)
			{
				vmConfigSpec.deviceChange[devIdx] = new VirtualDeviceConfigSpec();
				vmConfigSpec.deviceChange[devIdx].operation = VirtualDeviceConfigSpecOperation.add;
				// operationSpecified must be true. Without it, the XML serializer omits the
				// operation value from the request.
				vmConfigSpec.deviceChange[devIdx].operationSpecified = true;
				vmConfigSpec.deviceChange[devIdx].device = vmConfigInfo.hardware.device[devIdx]; 
			}
			vmConfigSpec.extraConfig = vmConfigInfo.extraConfig;
			vmConfigSpec.files = vmConfigInfo.files;
			vmConfigSpec.flags = vmConfigInfo.flags;
			vmConfigSpec.ftInfo = vmConfigInfo.ftInfo;
			vmConfigSpec.guestId = vmConfigInfo.guestId;
			vmConfigSpec.instanceUuid = vmConfigInfo.instanceUuid;
			vmConfigSpec.locationId = vmConfigInfo.locationId;
			vmConfigSpec.memoryAffinity = vmConfigInfo.memoryAffinity;
			vmConfigSpec.memoryAllocation = vmConfigInfo.memoryAllocation;
			vmConfigSpec.memoryHotAddEnabled = vmConfigInfo.memoryHotAddEnabled;
			vmConfigSpec.memoryHotAddEnabledSpecified = vmConfigInfo.memoryHotAddEnabledSpecified;
			vmConfigSpec.memoryMB = vmConfigInfo.hardware.memoryMB;
			// memoryMB and numCPUs are value fields, so their Specified flags are forced true to
			// make the serializer send them.
			vmConfigSpec.memoryMBSpecified = true;
			vmConfigSpec.name = vmConfigInfo.name;
			vmConfigSpec.networkShaper = vmConfigInfo.networkShaper;
			vmConfigSpec.firmware = vmConfigInfo.firmware;
			// All NPIV fields are cleared and marked unspecified, so no WWN settings from the
			// source config reach the new VM.
			vmConfigSpec.npivDesiredNodeWwns = 0;
			vmConfigSpec.npivDesiredNodeWwnsSpecified = false;
			vmConfigSpec.npivDesiredPortWwns = 0;
			vmConfigSpec.npivDesiredPortWwnsSpecified = false;
			vmConfigSpec.npivNodeWorldWideName = null;
			vmConfigSpec.npivOnNonRdmDisks = false;
			vmConfigSpec.npivOnNonRdmDisksSpecified = false;
			vmConfigSpec.npivPortWorldWideName = null;
			vmConfigSpec.npivTemporaryDisabled = false;
			vmConfigSpec.npivTemporaryDisabledSpecified = false;
			vmConfigSpec.npivWorldWideNameOp = null;
			vmConfigSpec.npivWorldWideNameType = null;
			vmConfigSpec.numCPUs = vmConfigInfo.hardware.numCPU;
			vmConfigSpec.numCPUsSpecified = true;
			vmConfigSpec.powerOpInfo = vmConfigInfo.defaultPowerOps;
			vmConfigSpec.swapPlacement = vmConfigInfo.swapPlacement;
			vmConfigSpec.tools = vmConfigInfo.tools;
			vmConfigSpec.uuid = vmConfigInfo.uuid;
			// vApp properties are not copied, and vAppConfigRemoved stays unspecified.
			vmConfigSpec.vAppConfig = null;
			vmConfigSpec.vAppConfigRemoved = false;
			vmConfigSpec.vAppConfigRemovedSpecified = false;
			vmConfigSpec.vAssertsEnabled = vmConfigInfo.vAssertsEnabled;
			vmConfigSpec.vAssertsEnabledSpecified = vmConfigInfo.vAssertsEnabledSpecified;
			vmConfigSpec.version = vmConfigInfo.version;


			return vmConfigSpec;
		}

		/// <summary>
		/// Climbs parent links until it reaches an object whose type string is exactly
		/// "Datacenter". If obj is already a Datacenter, obj itself is returned. Example: VM -&gt;
		/// Folder -&gt; Datacenter returns that Datacenter after two steps.
		/// </summary>
		public ManagedObjectReference GetOwningDatacenterForObject(ManagedObjectReference obj)
		{
			var iterator = obj;
			s_logger.Info("Getting owning datacenter for {0} ({1})", iterator.Value, iterator.type);
			while (!iterator.type.Equals("Datacenter"))
			{
				s_logger.Info("Iterator is now {0} ({1})", iterator.Value, iterator.type);
				var parentMor = GetParentMor(iterator);
				// A VM inside a vApp has no "parent", so the walk continues from the vApp instead.
				// For other types, a missing parent is reported through Error.
				if(parentMor == null)
				{
					if (iterator.type == c_entityVirtualMachineType)
					{
						var parentVapp = GetVMParentVApp(iterator);
						if (parentVapp == null)
						{
							Error("Can't get parent vApp of " + iterator.Value);
						}
						iterator = parentVapp;
					}
					else
					{
					Error("Could not find owning datacenter for {0} ({1})", obj.Value, obj.type);
				}
				}
				else
				{
				iterator = parentMor;
			}
			}
			s_logger.Info("Owning datacenter for {0} ({1}) is {2}", obj.Value, obj.type, iterator.Value);
			return iterator;
	}

		/// <summary>
		/// Matches VMs, folders and vApps below the folder.
		/// </summary>
		public bool DoesClashingNameExistInFolder(ManagedObjectReference folderMor, string name)
		{
			return DoesClashingNameExistInFolder(folderMor, name, false);
		}

		private bool DoesClashingNameExistInFolder(ManagedObjectReference folderMor, string name, bool onlyVms)
		{
			var clashingObj = this.GetObjectInFolder(folderMor, name, onlyVms);
			var result = clashingObj != null;
			return result;
		}

		/// <summary>
		/// Returns the first object below folderMor whose name equals name. VMs are always
		/// searched, and folders and vApps are searched only when onlyVms is false.
		/// </summary>
		internal ManagedObjectReference GetObjectInFolder(ManagedObjectReference folderMor, string name, bool onlyVms)
		{
			var typesAndFields = new Dictionary<string, string[]>
			{
				{c_entityVirtualMachineType, new string[] {"name"}}
			};
			if (!onlyVms)
			{
				typesAndFields["Folder"] = new string[] {"name"};
				typesAndFields["VirtualApp"] = new string[] {"name"};
			}

			return GetObjectInFolderByTypes(folderMor, name, typesAndFields);
		}

		/// <summary>
		/// Each row holds the object reference at index 0 and its "name" value at index 1. The
		/// first match in the order the connector returns wins, and later duplicates are never
		/// looked at.
		/// </summary>
		private ManagedObjectReference GetObjectInFolderByTypes(ManagedObjectReference folderMor, string name, Dictionary<string, string[]> typesAndFields)
		{
			var rows = m_basicsConnector.GetDecendentMoRefsForMultipleTypes(folderMor, typesAndFields, TraversalFlags.FullTraversalWithoutFolders).ToArray();
			foreach (var row in rows)
			{
				var rowAsArray = (object[]) row;
				var currMor = (ManagedObjectReference) rowAsArray[0];
				var currName = (string) rowAsArray[1];

				// Skips folderMor itself, in case the traversal also lists the starting folder.
				if (currMor.Value.Equals(folderMor.Value))
				{
					continue;
				}

				// string.Equals here is an ordinal, case-sensitive comparison. Rows with a null
				// name never match.
				if (currName != null && currName.Equals(name))
				{
					return currMor;
				}
			}
			return null;
		}

		private ManagedObjectReference GetParentMor(ManagedObjectReference obj)
		{
			return this.GetDynamicPropertyOrNull<ManagedObjectReference>(obj, "parent");
		}

		/// <summary>
		/// The "parentFolder" property is read through the connector's plain getter, unlike the
		/// "parent" read above.
		/// </summary>
		private ManagedObjectReference GetParentFolderMor(ManagedObjectReference obj)
		{
			var parentMors = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(obj, "parentFolder");
			return parentMors;
		}

		/// <summary>
		/// A host's parent is its compute resource, whose "resourcePool" property is the root pool.
		/// Example: a host in a cluster returns that cluster's root pool. A result that is not of
		/// type ResourcePool is reported through Error after it is logged.
		/// </summary>
		public ManagedObjectReference GetHostResourcePool(ManagedObjectReference hostMor)
		{
			s_logger.Info("GetHostResourcePool called, hostMor = {0}", hostMor.Value);

			ManagedObjectReference hostParentMor = GetParentMor(hostMor);
			ManagedObjectReference resourcePoolMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(hostParentMor, "resourcePool");

			s_logger.Info("GetHostResourcePool done, resourcePoolMor = {0}", resourcePoolMor.Value);

			if (!resourcePoolMor.type.Equals("ResourcePool"))
			{
				Error("GetHostResourcePool expected type to be ResourcePool but it is {0}", resourcePoolMor.type);
			}
			return resourcePoolMor;
		}

		public HostRuntimeInfo GetHostRuntimeInfo(ManagedObjectReference hostMor)
		{
			s_logger.Info("GetHostRuntimeInfo called, hostMor={0}", hostMor.Value);
			// The "runtime" property holds the host's runtime state as one object.
			HostRuntimeInfo hostRuntimeInfo = m_basicsConnector.GetDynamicProperty<HostRuntimeInfo>(hostMor, "runtime");

			if (hostRuntimeInfo == null)
			{
				Error("Failed get hostRuntimeInfo");
			}
			return hostRuntimeInfo;
		}

		public ManagedObjectReference GetVMResourcePool(ManagedObjectReference vmMor)
		{
			var resourcePoolMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vmMor, "resourcePool");

			return resourcePoolMor;
		}

		/// <summary>
		/// Reads the host from the VM's runtime info. The check covers both a missing runtime and a
		/// runtime without a host.
		/// </summary>
		public ManagedObjectReference GetVmHost(ManagedObjectReference vmMor)
		{
			s_logger.Info("GetVMHost called, vmMor = {0}", vmMor.Value);
			var vmRuntimeInfo = m_basicsConnector.GetDynamicProperty<VirtualMachineRuntimeInfo>(vmMor, "runtime");
			if (vmRuntimeInfo?.host == null)
			{
				Error("Can't get runtimeInfo");
			}
			s_logger.Info("GetVMHost , runtimeInfo = {0}, host = {1}", vmRuntimeInfo, vmRuntimeInfo.host.Value);

			return vmRuntimeInfo.host;
		}

		/// <summary>
		/// Returns the datastore's parent only when it is a StoragePod. A datastore that sits
		/// directly in a folder, or that has no parent, gives null.
		/// </summary>
		public ManagedObjectReference GetDatastoreStoragePod(ManagedObjectReference datastore)
		{
			s_logger.Info("called. datastoreMor={0}", datastore.Value);

			ManagedObjectReference datastoreParent = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(datastore, "parent");
			s_logger.Info("datastore parent={0}", (datastoreParent != null) ? (datastoreParent.type + ":" + datastoreParent.Value) : "no_parent");
			if ((datastoreParent != null) && (datastoreParent.type.Equals("StoragePod")))
				return datastoreParent;
			return null;
		}

		/// <summary>
		/// The result is aligned by index with the input list. Each datastore gets its pod, or null
		/// if it has none. Example: [ds1 in pod P, ds2 in a folder] gives [P, null]. This depends
		/// on the connector returning one parent per datastore, in input order. An empty input
		/// skips the server call and returns an empty list.
		/// </summary>
		public List<ManagedObjectReference> GetDatastoreStoragePodMultipleDatastores(List<ManagedObjectReference> datastores)
		{
			s_logger.Info("called. datastores count={0}", datastores.Count);
			var mors = new List<ManagedObjectReference>(datastores.Count);

			if (datastores.Count > 0)
			{
				List<ManagedObjectReference> datastoreParents = m_basicsConnector.GetDynamicPropertyForMultipleObjectsAsList<ManagedObjectReference>(datastores, "parent", false);
				for (int i = 0; i < datastoreParents.Count; i++)
				{
					var datastoreParent = datastoreParents[i];
					s_logger.Info("datastore={0} parent={1}", datastores[i].Value, (datastoreParent != null) ? (datastoreParent.type + ":" + datastoreParent.Value) : "no_parent");
					if (datastoreParent != null && datastoreParent.type == "StoragePod")
					{
						mors.Add(datastoreParent);
					}
					else
					{
						mors.Add(null);
					}
				}
			}

			return mors;
		}

		/// <summary>
		/// Turns Storage DRS off for one VM in the pod. It does nothing when the VM's entry is
		/// already disabled with no behavior override. Otherwise it sends one VM entry, as an edit
		/// when an entry exists and as an add when none does.
		/// </summary>
		private void SetSdrsToDisabled(ManagedObjectReference vm, ManagedObjectReference storagePod)
		{
			s_logger.Info("called. vmMor={0} storagePodMor={1}", vm.Value, storagePod.Value);

			PodStorageDrsEntry podEntry = m_basicsConnector.GetDynamicProperty<PodStorageDrsEntry>(storagePod, "podStorageDrsEntry");
			StorageDrsVmConfigInfo oldConfig = GetVmDrsConfig(vm, podEntry);

			if (oldConfig != null && oldConfig.enabledSpecified && !oldConfig.enabled && oldConfig.behavior == null)
			{
				s_logger.Info("storagePod vm settings exist and already match request. doing nothing");
			}
			else
			{
				StorageDrsConfigSpec storageDrsSpec = new StorageDrsConfigSpec();


				// A fresh entry is always sent, as an edit when oldConfig exists and as an add
				// otherwise, so any previous behavior is not carried over.
				StorageDrsVmConfigInfo newConfig = new StorageDrsVmConfigInfo();
				newConfig.enabled = false;
				newConfig.enabledSpecified = true;
				newConfig.vm = vm;

				StorageDrsVmConfigSpec spec = new StorageDrsVmConfigSpec();
				spec.info = newConfig;
				spec.operation = (oldConfig == null) ? ArrayUpdateOperation.add : ArrayUpdateOperation.edit;

				storageDrsSpec.vmConfigSpec = new StorageDrsVmConfigSpec[] { spec };

				// The returned task reference is not kept, so this method does not wait for the
				// reconfiguration to finish.
				m_basicsConnector.ConfigureStorageDrsForPod_Task(storagePod, storageDrsSpec);
				s_logger.Info("storagePod vm enable set to {0}", newConfig.enabled);
			}
		}

		/// <summary>
		/// Turns Storage DRS on with "automated" behavior for one VM. It does nothing when an
		/// existing entry already has enabled set and behavior "automated".
		/// </summary>
		private void SetSdrsToFullyAutomated(ManagedObjectReference vm, ManagedObjectReference storagePod)
		{
			s_logger.Info("called. vmMor={0} storagePodMor={1}", vm.Value, storagePod.Value);

			PodStorageDrsEntry podEntry = m_basicsConnector.GetDynamicProperty<PodStorageDrsEntry>(storagePod, "podStorageDrsEntry");
			StorageDrsVmConfigInfo oldConfig = GetVmDrsConfig(vm, podEntry);

			if (oldConfig != null && oldConfig.enabledSpecified && oldConfig.enabled && oldConfig.behavior == "automated")
			{
				s_logger.Info("storagePod vm settings exist and already match request. doing nothing");
			}
			else
			{
				StorageDrsConfigSpec storageDrsSpec = new StorageDrsConfigSpec();

				// The existing entry object is reused when there is one, so its other settings go
				// back unchanged in the edit. Only enabled, behavior and vm are overwritten on the
				// object read from the pod entry.
				StorageDrsVmConfigInfo newConfig = oldConfig ?? new StorageDrsVmConfigInfo();
				newConfig.enabled = true;
				newConfig.enabledSpecified = true;
				newConfig.behavior = "automated";
				newConfig.vm = vm;

				StorageDrsVmConfigSpec spec = new StorageDrsVmConfigSpec();
				spec.info = newConfig;
				spec.operation = (oldConfig == null) ? ArrayUpdateOperation.add : ArrayUpdateOperation.edit;

				storageDrsSpec.vmConfigSpec = new StorageDrsVmConfigSpec[] { spec };

				m_basicsConnector.ConfigureStorageDrsForPod_Task(storagePod, storageDrsSpec);
				s_logger.Info("storagePod vm enable set to {0}", newConfig.enabled);
			}
		}

		/// <summary>
		/// true selects the automated path and false the disabled path. The storage pod is usually
		/// found through GetDatastoreStoragePod.
		/// </summary>
		public void EnableDisableVmStorageDrs(ManagedObjectReference vm, ManagedObjectReference storagePod, bool enable)
		{
			s_logger.Info("called. vmMor={0} storagePodMor={1} enable={2}", vm.Value, storagePod.Value, enable);

			if (enable)
			{
				SetSdrsToFullyAutomated(vm, storagePod);
			}
			else
			{
				SetSdrsToDisabled(vm, storagePod);
			}
		}

		/// <summary>
		/// Finds the VM's entry in the pod's Storage DRS VM list by type and value, and the first
		/// match wins. It returns null when the pod entry, its config or its VM list is missing, or
		/// when no entry matches. Callers treat null as "send an add".
		/// </summary>
		private static StorageDrsVmConfigInfo GetVmDrsConfig(ManagedObjectReference vm, PodStorageDrsEntry podEntry)
		{
			StorageDrsVmConfigInfo vmDrsConfig = null;

			if (podEntry == null)
			{
				s_logger.Error("podEntry is null");
			}
			else if (podEntry.storageDrsConfig == null)
			{
				s_logger.Error("podEntry.storageDrsConfig is null");
			}
			else if (podEntry.storageDrsConfig.vmConfig != null)
			{
				foreach (StorageDrsVmConfigInfo storageDrsVmConfigInfo in podEntry.storageDrsConfig.vmConfig)
				{
					if (MorsEqual(storageDrsVmConfigInfo.vm, vm))
					{
						vmDrsConfig = storageDrsVmConfigInfo;
						break;
					}
				}
			}
			else
			{
				s_logger.Info("podEntry.storageDrsConfig.vmConfig is null");
			}

			return vmDrsConfig;
		}

		private static bool MorsEqual(ManagedObjectReference mor1, ManagedObjectReference mor2)
		{
			// Both references must not be null. Type and value are compared ordinally and
			// case-sensitively.
			bool equal = mor1.type.Equals(mor2.type) && mor1.Value.Equals(mor2.Value);
			return equal;
		}

		/// <summary>
		/// Climbs "parent" recursively until an object of type "ResourcePool" is found. Because a
		/// nested vApp has type "VirtualApp", it is passed over. Example: vApp B inside vApp A
		/// inside pool P goes B -&gt; A -&gt; P and returns P.
		/// </summary>
		public ManagedObjectReference GetVAppParentResourcePool(ManagedObjectReference vAppMor)
		{
			s_logger.Info("GetVAppParentResourcePool called, vAppMor = {0}", vAppMor.Value);

			ManagedObjectReference parentMor = GetParentMor(vAppMor);
			if (parentMor.type == "ResourcePool")
			{
				return parentMor;
			}
			return GetVAppParentResourcePool(parentMor);
		}

		public ManagedObjectReference GetVAppParentFolder(ManagedObjectReference vAppMor)
		{
			s_logger.Info("GetVAppParentFolder called, vAppMor = {0}", vAppMor.Value);

			// Only a vApp that sits directly in a folder has "parentFolder" set. A nested vApp
			// gives null, so the lookup repeats on its parent until some vApp up the chain has a
			// folder.
			ManagedObjectReference folderParentMor = GetParentFolderMor(vAppMor);
			if (folderParentMor == null)
			{
				ManagedObjectReference parentMor = GetParentMor(vAppMor);
				return GetVAppParentFolder(parentMor);
			}
			s_logger.Info("GetVAppParentFolder, vApp = {0}, folder = {1}", vAppMor.Value, folderParentMor.Value);
			return folderParentMor;
		}

		/// <summary>
		/// Returns the VM's resource pool only when its type is "VirtualApp". A VM in an ordinary
		/// resource pool gives null.
		/// </summary>
		public ManagedObjectReference GetVMParentVApp(ManagedObjectReference vmMor)
		{
			ManagedObjectReference parentMor = GetResourcePoolMor(vmMor);
			if (parentMor.type != "VirtualApp")
			{
				s_logger.Info("GetVMParentVApp, VM = {0}, not a Vapp", vmMor.Value);
				return null;
			}

			s_logger.Info("GetVMParentVApp, VM = {0}, VApp = {1}", vmMor.Value, parentMor.Value);
			return parentMor;
		}

		/// <summary>
		/// A VM inside a vApp has no "parent". When isGoToVappIfNull is true, it returns the folder
		/// of the vApp that holds the VM instead. With the flag false, it returns null for such
		/// VMs.
		/// </summary>
		public ManagedObjectReference GetVmParentFolder(ManagedObjectReference vmMor, bool isGoToVappIfNull = true)
		{
			s_logger.Info("GetVmParentFolder called, vmMor = {0}", vmMor.Value);

			ManagedObjectReference folderParentMor = GetParentMor(vmMor);

			if (folderParentMor == null && isGoToVappIfNull)
			{
				var vApp = GetVMParentVApp(vmMor);
				if (vApp == null)
				{
					Error("Can't get parent vApp of " + vmMor.Value);
				}
				return GetVAppParentFolder(vApp);
			}

			s_logger.Info("GetVmParentFolder, folder = {0}", folderParentMor?.Value);

			return folderParentMor;
		}

		/// <summary>
		/// The parent read must not be null here, since parent.Value is logged straight away.
		/// </summary>
		public ManagedObjectReference GetFolderParent(ManagedObjectReference folderMor)
		{
			var parent = GetParentMor(folderMor);
			s_logger.Info("GetFolderParent, folder={0}, parent={1}", folderMor.Value, parent.Value);
			return parent;
		}

		/// <summary>
		/// A vApp is handled as a resource pool, so its host is looked up through the compute
		/// resource that owns it.
		/// </summary>
		public ManagedObjectReference GetVAppHost(ManagedObjectReference vAppMor)
		{
			s_logger.Info("GetVApp called, vAppMor = {0}", vAppMor.Value);
			return GetResourcePoolHost(vAppMor);
		}

		/// <summary>
		/// Reads the pool's owning compute resource, then returns the first entry of that
		/// resource's host list. For a cluster, this is whichever host the server lists first. An
		/// empty or missing list raises VMBasicsHostNotFoundException.
		/// </summary>
		private ManagedObjectReference GetResourcePoolHost(ManagedObjectReference resourcePoolMor)
		{
			var computeResourceMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(resourcePoolMor, "owner");
			s_logger.Info("computeResourceMor = {0}", computeResourceMor?.Value);

			var hosts = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(computeResourceMor, "host");
			if (hosts == null || (hosts.Length == 0))
			{
				s_logger.Error("No hosts found in ComputeResource");
				throw new VMBasicsHostNotFoundException("No hosts found in ComputeResource");
			}

			return hosts[0];
		}

		/// <summary>
		/// Powers the VM off first if it is not already off, then starts destruction. The success
		/// message is also logged after a catch block if the fault helper returns instead of
		/// throwing.
		/// </summary>
		public void DeleteVmUnconditioanlly(ManagedObjectReference vmMor, string vmName)
		{
			try
			{
				if (!IsVmPoweredOff(vmMor))
				{
					VMPowerOff(vmMor);
				}
				// The destroy task reference is not kept, so this call does not wait for removal
				// to finish.
				m_basicsConnector.Destroy_Task(vmMor);
			}
			catch (VMwareFaultException vex)
			{
				HandleVMwareFault(string.Format("Error while deleting VM {0}", vmName), vex);
			}
			catch (Exception ex)
			{
				Error(ex, "Error while deleting VM {0}", vmName);
			}

			s_logger.Info("VM {0} deleted successfully", vmName);
		}

		/// <summary>
		/// The VM's name is read before the existence check, so that read is not covered by the
		/// not-found handling below.
		/// </summary>
		public void DeleteVM(ManagedObjectReference vmMor, bool failIfVMDoesntExist)
		{
			var vmName = GetVmName(vmMor);
			try
			{
				// GetVmParentFolder is used only as an existence probe. Any exception it throws,
				// of any kind, is treated as "VM does not exist".
				GetVmParentFolder(vmMor);
			}
			catch (Exception)
			{
				if (failIfVMDoesntExist)
				{
					var err = string.Format("Can't find VM {0} to delete", vmName);
					s_logger.Error(err);
					throw new VMBasicsVMNotFoundException(err);
				}
				s_logger.Info("VM {0} doesn't exist - no need ot delete", vmName);
				return;
			}

			DeleteVmUnconditioanlly(vmMor, vmName);
		}

		public void RenameVM(ManagedObjectReference vmMor, string vmNewName)
		{
			var vmName = GetVmName(vmMor);
			try
			{
				// Same existence probe as in DeleteVM, but here a missing VM always raises
				// VMBasicsVMNotFoundException.
				GetVmParentFolder(vmMor);
			}
			catch
			{
				var err = string.Format("Can't find VM {0} to rename", vmName);
				s_logger.Error(err);
				throw new VMBasicsVMNotFoundException(err);
			}

			try
			{
				// The rename task reference is not kept, so the success message is logged without
				// waiting for the task result.
				m_basicsConnector.Rename_Task(vmMor, vmNewName);
			}
			catch (VMwareFaultException vex)
			{
				HandleVMwareFault(string.Format("Error while renaming VM {0} to {1}", vmName, vmNewName), vex);
			}
			catch (Exception ex)
			{
				Error(ex, "Error while renaming VM {0} to {1}", vmName, vmNewName);
			}

			s_logger.Info("VM {0} renamed successfully to {1}", vmName, vmNewName);
		}
	}
}
