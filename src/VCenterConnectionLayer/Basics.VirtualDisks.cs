/*
 * Reconfigures vCenter virtual machines through a SOAP connector. It creates, attaches, resizes
 * and removes virtual disks, looks up devices, changes CPU counts, relocates or migrates VMs and
 * their disks, and reads host and datastore properties. Most disk methods follow one path: read
 * the VM's current config info, let BasicsDisksHelpers choose a controller and unit while
 * appending device specs to a shared list, add the disk spec last, then send the whole list as one
 * VirtualMachineConfigSpec through ApplyConfigSpec, which retries the reconfigure call. Task-style
 * operations catch VMware faults and other exceptions separately and pass them to
 * HandleVMwareFault or Error with a message naming the VM. GetVmActiveRegions enables change
 * tracking and takes a snapshot for a while, then undoes both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Concurrency.Utils;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Log;
using static Ixdavan.Infra.Utils;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Removes every snapshot of the VM in one task, with a timeout taken from the tweaks
        /// repository. The existence check runs first and reports a missing VM by its ID before the
        /// task call.
        /// </summary>
        public void RemoveAllVMSnapshots(ManagedObjectReference vmMor)
        {
            if (!IsNamedObjectExists(vmMor))
            {
                Error("Virtual Machine {0} doesn't exist", vmMor.Value);
            }

            try
            {
                // The timeout is read from the tweaks repository on each call rather than held in
                // a field.
                int timeoutMs = Tweaks.Get<ZTweaksRepository>().RemoveAllVMSnapshotsTimeoutInMs.Value;
                m_basicsConnector.RemoveAllSnapshots_Task(vmMor, timeoutMs);
            }
            catch (VMwareFaultException e)
            {
                // The Exception catch below must stay after this one, because C# rejects a catch
                // for a derived exception type placed after a catch for its base type.
                HandleVMwareFault($"Failed removing all snapshots for VM {vmMor.Value}", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed removing all snapshots for VM {0}", vmMor.Value);
            }
        }

        #region -- Methods for handling virtual devices

        /// <summary>
        /// Fetches the VM's config info and delegates to the overload below. Callers that already
        /// hold the config info can call that overload directly and skip this fetch.
        /// </summary>
        public VirtualDevice GetVmDevice(ManagedObjectReference vmMor, string deviceName)
        {
            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            return GetVmDevice(vmConfigInfo, deviceName);
        }

        /// <summary>
        /// Scans the device list in order and returns the first device whose label equals
        /// deviceName exactly, using an ordinal, case-sensitive comparison. It logs the hit or the
        /// miss and returns null when nothing matches, so callers must check. Example: the label
        /// "Hard disk 1" matches "Hard disk 1" but not "hard disk 1".
        /// </summary>
        public VirtualDevice GetVmDevice(VirtualMachineConfigInfo vmConfigInfo, string deviceName)
        {
            VirtualDevice[] vmDevices = vmConfigInfo.hardware.device;

            foreach (VirtualDevice device in vmDevices)
            {
                if (device.deviceInfo.label.Equals(deviceName))
                {
                    s_logger.Info("Found device '{0}'", deviceName);
                    return device;
                }
            }
            s_logger.Info("Device '{0}' not found", deviceName);

            return null;
        }

        #endregion

        #region -- Methods for handling virtual disks

        /// <summary>
        /// Creates a new raw disk with the given uuid, device name, mode and size. If
        /// diskAttachmentInfo is null, the location is chosen automatically within controllers 0 to
        /// 3 as a non-shared disk. Otherwise the caller's controller and unit numbers are used
        /// exactly as given.
        /// </summary>
        public void DiskCreateOnDevice(ManagedObjectReference vmMor, string diskFileName,
            DiskAttachmentInfo diskAttachmentInfo, string deviceName, string uuid, VolumeMode vmdkMode, long volSizeKb)
        {
            // This text is used only in the log line, to show which placement path was taken.
            var externalParameter = diskAttachmentInfo == null ? "Automatically selecting unit and controller number"
                : "diskAttachmentInfo " + diskAttachmentInfo;
            s_logger.Info(
                "DiskCreateOnDevice called, vmMor = {0}, diskFileName = '{1}', volSizeKb = {2}, volumeMode {3}  deviceName {4}, uuid {5}, {6}",
                vmMor.Value, diskFileName, volSizeKb, vmdkMode, deviceName, uuid, externalParameter);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            // The helpers append to this list any device specs they build while resolving a
            // location. Those specs then go out in the same reconfigure as the disk and come
            // before it.
            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();
            DiskLocation diskLocation;
            if (diskAttachmentInfo == null)
            {
                // false means not shared; 0 and 3 are the controller-number bounds for the search.
                diskLocation = BasicsDisksHelpers.FindAvailableDiskLocation(vmConfigInfo, vmConfigSpecs, false,
                0, 3);
            }
            else
            {
                // The key of the returned controller device becomes the disk's ControllerKey. Any
                // spec the helper appends to vmConfigSpecs is sent together with the disk spec.
                var scsiController =
                    BasicsDisksHelpers.GetScsiControllerDeviceKeyOrCreateWithDefaultKey(vmConfigInfo, vmConfigSpecs,
                        (int)diskAttachmentInfo.ControllerNumber);

                diskLocation = BuildDiskLocation(diskAttachmentInfo, scsiController);
            }

            // The disk spec is appended after anything the helpers added, and the whole list is
            // applied in one ApplyConfigSpec call, so every change is sent together.
            vmConfigSpecs.Add(
                BasicsDisksHelpers.GetRawDiskConfigSpecCreate(diskFileName, diskLocation.UnitNumber,
                    diskLocation.ControllerKey, volSizeKb, uuid, deviceName, vmdkMode));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmMor, vmConfigSpec);

            s_logger.Info("Finished creating {0} on controller {1}, unit {2}",
                diskFileName, diskLocation.ScsiNumber, diskLocation.UnitNumber);
        }

        /// <summary>
        /// Creates a new flat disk, thin or thick and optionally shared. It uses the first location
        /// the helper finds among controllers bounded by minControllerNumber and
        /// maxControllerNumber. The final log line reports the chosen controller through
        /// ScsiNumber.
        /// </summary>
        public void DiskCreateRestrictController(ManagedObjectReference vmMor, string diskFileName, long volSizeKb,
            bool isThinProvisioned, bool shared, VolumeMode vmdkMode, int minControllerNumber, int maxControllerNumber)
        {
            s_logger.Info(
                    "DiskCreate called (Auto-selecting unitNumber and SCSI controller)," +
                    " vmMor = {0}, diskFileName = '{1}', volSizeKb = {2}, isThinProvisioned = {3}, shared {4}, " +
                    "volumeMode {5}",
                vmMor.Value, diskFileName, volSizeKb, isThinProvisioned, shared, vmdkMode);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();

            DiskLocation diskLocation = BasicsDisksHelpers.FindAvailableDiskLocation(vmConfigInfo, vmConfigSpecs,
                shared, minControllerNumber, maxControllerNumber);

            vmConfigSpecs.Add(BasicsDisksHelpers.GetFlatDiskConfigSpecCreate(diskFileName, diskLocation.UnitNumber,
                diskLocation.ControllerKey, volSizeKb, isThinProvisioned, shared));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmMor, vmConfigSpec);

            s_logger.Info("Finished creating {0} on controller {1}, unit {2}",
                diskFileName, diskLocation.ScsiNumber, diskLocation.UnitNumber);
        }

        /// <summary>
        /// Performs the same flat-disk creation as the overload above, but at the controller and
        /// unit given in diskAttachmentInfo. That argument is dereferenced without a null check, so
        /// it must be supplied.
        /// </summary>
        public void DiskCreateRestrictController(ManagedObjectReference vmMor, string diskFileName, long volSizeKb,
            bool isThinProvisioned, bool shared, VolumeMode vmdkMode, DiskAttachmentInfo diskAttachmentInfo)
        {
            s_logger.Info(
                    "DiskCreate called, vmMor = {0}, diskFileName = '{1}', volSizeKb = {2}, isThinProvisioned = {3}, shared {4}," +
                    " volumeMode {5}, diskAttachmentInfo {6}",
                vmMor.Value, diskFileName, volSizeKb, isThinProvisioned, shared, vmdkMode, diskAttachmentInfo);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();
            var scsiController =
                BasicsDisksHelpers.GetScsiControllerDeviceKeyOrCreateWithDefaultKey(vmConfigInfo, vmConfigSpecs,
                    (int)diskAttachmentInfo.ControllerNumber);

            var diskLocation = BuildDiskLocation(diskAttachmentInfo, scsiController);

            vmConfigSpecs.Add(BasicsDisksHelpers.GetFlatDiskConfigSpecCreate(diskFileName, diskLocation.UnitNumber,
                diskLocation.ControllerKey, volSizeKb, isThinProvisioned, shared));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmMor, vmConfigSpec);

            s_logger.Info("Finished creating {0} on controller {1}, unit {2}",
                diskFileName, diskLocation.ScsiNumber, diskLocation.UnitNumber);
        }

        /// <summary>
        /// Combines the requested controller and unit numbers, cast to int, with the key of the
        /// resolved controller device. The disk spec refers to the controller by this key, not by
        /// its number. Example: controller 1, unit 2 and a device key of 1001 give (1, 2, 1001).
        /// </summary>
        private static DiskLocation BuildDiskLocation(DiskAttachmentInfo diskAttachmentInfo, VirtualDevice scsiController)
        {
            return new DiskLocation((int)diskAttachmentInfo.ControllerNumber, (int)diskAttachmentInfo.UnitNumber,
                scsiController.key);
        }

        /// <summary>
        /// Delegates with the default controller bounds of 0 and 3.
        /// </summary>
        public void DiskCreate(ManagedObjectReference vmMor, string diskFileName, long volSizeKb,
            bool isThinProvisioned, bool shared, VolumeMode vmdkMode)
        {
            DiskCreateRestrictController(vmMor, diskFileName, volSizeKb, isThinProvisioned, shared, vmdkMode, 0, 3);
        }

        /// <summary>
        /// This is use by the virtualization provider to attach a disk on a specific unit number and controller number
        /// The controller number should be attached to the specific unit number.
        /// </summary>
        /// <param name="vmMor">The virtual machine reference</param>
        /// <param name="diskFileName">The disk file name</param>
        /// <param name="unitNumber">the unit number that the disk should be attached to</param>
        /// <param name="controllerNumber">the controller number that the disk should be attached to</param>
        /// <param name="volumeType">vmdk type, should correspond to the attached controller</param>
        public void DiskAttach(ManagedObjectReference vmMor, string diskFileName, uint unitNumber,
            uint controllerNumber, VolumeMode vmdkMode, VMVolumeType volumeType)
        {
            // The volumeType argument is not logged here, though it steers the controller lookup
            // below.
            s_logger.Info(
                "Attaching disk={0}, VM={1}, unitNumber={2}, controllerNumber={3}, vmdkMode={4}", diskFileName,
                vmMor.Value, unitNumber, controllerNumber, vmdkMode);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();

            // The controller is resolved by its number and by volumeType, and only its key is kept
            // for the attach spec. The uint arguments are cast to int.
            int scsiControllerKey = BasicsDisksHelpers
                .GetControllerDevice(vmConfigInfo, vmConfigSpecs, (int)controllerNumber, volumeType).key;

            // The attach spec points at an existing disk file rather than creating one, so no size
            // or provisioning is given.
            vmConfigSpecs.Add(BasicsDisksHelpers.GetDiskConfigSpecAttach(diskFileName, (int)unitNumber,
                scsiControllerKey, vmdkMode));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmMor, vmConfigSpec);
            s_logger.Info(
                "Finished attching disk={0} to unitNumber={1}, controllerNumber={2}, controllerKey={3}",
                diskFileName, unitNumber, controllerNumber, scsiControllerKey);
        }

        /// <summary>
        /// Sets numCPUs to the requested count and numCoresPerSocket to the same count, floored at
        /// 1. Only the cores value is clamped. Example: 4 gives 4 CPUs and 4 cores per socket,
        /// while 0 gives 0 CPUs and 1 core per socket.
        /// </summary>
        public void SetNumberOfCpus(ManagedObjectReference vmMor, int newNumberOfCpu)
        {
            VirtualMachineConfigSpec vmc = new VirtualMachineConfigSpec()
            {
                numCoresPerSocket = newNumberOfCpu < 1 ? 1 : newNumberOfCpu,
                numCPUs = newNumberOfCpu,
                numCPUsSpecified = true,
            };

            ApplyConfigSpec(vmMor, vmc);
        }

        /// <summary>
        /// Attaches an existing disk file at a location chosen automatically within controllers 0
        /// to 3, passing shared to the search. The chosen controller and unit are logged at the
        /// end.
        /// </summary>
        public void DiskAttach(ManagedObjectReference vmmor, string diskFileName, bool shared, VolumeMode vmdkMode)
        {
            s_logger.Info("Attaching {0}. Auto-selecting unitNumber and SCSI controller", diskFileName);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmmor);
            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();

            DiskLocation diskLocation = BasicsDisksHelpers.FindAvailableDiskLocation(vmConfigInfo, vmConfigSpecs,
                shared, 0, 3);

            vmConfigSpecs.Add(BasicsDisksHelpers.GetDiskConfigSpecAttach(diskFileName, diskLocation.UnitNumber,
                diskLocation.ControllerKey, vmdkMode));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmmor, vmConfigSpec);

            s_logger.Info("Finished creating {0}. Returning controller {1}, unit {2}",
                diskFileName, diskLocation.ScsiNumber, diskLocation.UnitNumber);
        }

        /// <summary>
        /// Changes a disk's size.
        /// </summary>
        /// <param name="vmmor">The VM's reference.</param>
        /// <param name="diskFileName">The name of the disk to resize.</param>
        /// <param name="unitNumber">The unit number of the disk to resize.</param>
        /// <param name="controllerNumber">The controller number of the disk to resize.</param>
        /// <param name="sizeInKb">The new size in KB.</param>
        public void ResizeDisk(ManagedObjectReference vmmor, string diskFileName, uint unitNumber,
            uint controllerNumber, long sizeInKb)
        {
            s_logger.Info("ResizeDisk called vmMor = {0}, diskFileName = '{1}', volSizeKb = {2}",
                vmmor.Value, diskFileName, sizeInKb);

            var vmConfigSpecs = new List<VirtualDeviceConfigSpec>();
            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmmor);

            // The resize spec is built from the current config: the helper receives the file name
            // plus the unit and controller numbers (cast to int) and the new size in KB.
            vmConfigSpecs.Add(BasicsDisksHelpers.GetDiskConfigSpecResize(vmConfigInfo, diskFileName, (int)unitNumber,
                (int)controllerNumber, sizeInKb));
            var vmConfigSpec = new VirtualMachineConfigSpec { deviceChange = vmConfigSpecs.ToArray() };
            ApplyConfigSpec(vmmor, vmConfigSpec);

            s_logger.Info("Finished resizing {0} on controller {1}, unit {2}",
                diskFileName, controllerNumber, unitNumber);
        }

        /// <summary>
        /// Builds the bracketed datastore path form. Example: ("ds1", "vm1/a.vmdk") gives "[ds1]
        /// vm1/a.vmdk". Nothing is validated, and a null part becomes empty text through string
        /// concatenation.
        /// </summary>
        public string GetDiskFullFileName(string datastoreName, string diskName)
        {
            return "[" + datastoreName + "] " + diskName;
        }

        /// <summary>
        /// Builds a path under /volumes. Example: ("ds1", "vm1/a.vmdk") gives
        /// "/volumes/ds1/vm1/a.vmdk".
        /// </summary>
        public string GetDiskInternalFileName(string datastoreName, string diskName)
        {
            return "/volumes/" + datastoreName + "/" + diskName;
        }

        /// <summary>
        /// Builds one remove spec from the current config, forwarding toDestroy to the helper that
        /// builds it, and applies that spec alone.
        /// </summary>
        public void DiskRemove(ManagedObjectReference vmMor, string diskFileName, bool toDestroy)
        {
            s_logger.Info("Removing {0} from VM {1} destroy={2} ...",
                          diskFileName, vmMor.Value, toDestroy);

            VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);
            VirtualDeviceConfigSpec vmConfigSpec = BasicsDisksHelpers.GetDiskConfigSpecRemove(vmConfigInfo, diskFileName, toDestroy);

            var vmConfigSpecs = new VirtualMachineConfigSpec { deviceChange = new VirtualDeviceConfigSpec[] { vmConfigSpec } };
            ApplyConfigSpec(vmMor, vmConfigSpecs);

            s_logger.Info("Finished removing disk '{0}'", diskFileName);
        }

        /// <summary>
        /// Builds one remove spec per name against the same config info and sends them all in a
        /// single reconfigure. An empty sequence still sends a spec with an empty device-change
        /// array. diskFileNames is enumerated three times (two log lines and the Select), so a
        /// lazily evaluated sequence runs again each time.
        /// </summary>
        public void MultipleDiskRemove(ManagedObjectReference vmMor, IEnumerable<string> diskFileNames, bool toDestroy)
        {
            s_logger.Info("Removing {0} from VM {1} destroy={2} ...",
                diskFileNames.ListAsString(), vmMor.Value, toDestroy);

            var vmConfigInfo = GetVmConfigInfo(vmMor);
            // ToList forces every remove spec to be built here, before the reconfigure is sent.
            var vmRemoveSpecs = diskFileNames.Select(diskFileName => BasicsDisksHelpers.GetDiskConfigSpecRemove(vmConfigInfo, diskFileName, toDestroy)).ToList();

            var vmConfigSpecs = new VirtualMachineConfigSpec { deviceChange = vmRemoveSpecs.ToArray() };
            ApplyConfigSpec(vmMor, vmConfigSpecs);

            s_logger.Info("Finished removing disks '{0}'", diskFileNames.ListAsString());
        }

        #endregion

        #region -- Methods that interact with VM

        /// <summary>
        /// Asserts that vmMor is not null, then runs ReconfigVM_Task through RetryUtils.RetryAction
        /// using a retry count and interval from tweaks. An exception that escapes the retry helper
        /// goes to HandleVMwareFault or Error, depending on its type.
        /// </summary>
        public void ApplyConfigSpec(ManagedObjectReference vmMor, VirtualMachineConfigSpec vmConfigSpec)
        {
            ExtendedDiagnostics.AssertNotNull(vmMor, "vmMor");

            try
            {
                // Both retry settings are cast to int and read on every call.
                var vmBulkOperationApplyConfigSpecNumOfRetry =
                    (int)Tweaks.Get<ZTweaksRepository>().ZalrolinBulkOperationApplyConfigSpecNumOfRetry;
                var vmBulkOperationApplyConfigSpecRetryFrequencyInMs =
                    (int)Tweaks.Get<ZTweaksRepository>()
                        .ZalrolinBulkOperationApplyConfigSpecRetryFrequencyInMs;

                // The lambda captures vmMor and vmConfigSpec, so each attempt sends the same spec
                // object.
                RetryUtils.RetryAction<Exception>(
                    () => m_basicsConnector.ReconfigVM_Task(vmMor, vmConfigSpec),
                    null,
                    vmBulkOperationApplyConfigSpecNumOfRetry,
                    vmBulkOperationApplyConfigSpecRetryFrequencyInMs);
            }
            catch (VMwareFaultException e)
            {
                // No spec built in this file sets name, so for these callers the message shows
                // empty text where the name goes; interpolating a null gives empty text.
                HandleVMwareFault($"Failed applying configuration to VM {vmConfigSpec.name} (ID {vmMor.Value})", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed applying configuration to VM {0} (ID {1})", vmConfigSpec.name, vmMor.Value);
            }
        }

        /// <summary>
        /// Activates a customization package added to the VM.
        /// Use when modifying other fields of VmConfigSpec at the same time.
        /// </summary>
        /// <param name="vmMor">ManagedObjectReference of the VM to customize.</param>
        /// <param name="customizationPackageFilename">The VMX options' name for the customization package.</param>
        /// <param name="vmxFullPath">Full path of the VMX file.</param>
        public void ActivateCustomizationPackage(ManagedObjectReference vmMor, string customizationPackageFilename,
            string vmxFullPath)
        {
            // Only tools.pendingCustomization and files.vmPathName are set; every other spec field
            // stays unset. The spec goes through ApplyConfigSpec and its retries.
            var vmConfigSpec = new VirtualMachineConfigSpec();

            vmConfigSpec.tools = new ToolsConfigInfo();
            vmConfigSpec.tools.pendingCustomization = customizationPackageFilename;

            vmConfigSpec.files = new VirtualMachineFileInfo();
            vmConfigSpec.files.vmPathName = vmxFullPath;

            ApplyConfigSpec(vmMor, vmConfigSpec);
        }

        /// <summary>
        /// Reads the host's "hardware" property through the connector's property fetch.
        /// </summary>
        public HostHardwareInfo GetHardwareConfigurationFromHost(ManagedObjectReference hostMor)
        {
            return m_basicsConnector.GetDynamicProperty<HostHardwareInfo>(hostMor, "hardware");
        }

        /// <summary>
        /// Passes straight to the connector and returns the reference it gives back. There is no
        /// logging or fault handling, so exceptions reach the caller.
        /// </summary>
        public ManagedObjectReference EnterHostMaintenanceMode(ManagedObjectReference hostMor)
        {
            return m_basicsConnector.EnterHostMaintenanceMode(hostMor);
        }

        /// <summary>
        /// A plain pass-through, like the method above.
        /// </summary>
        public ManagedObjectReference ExitHostMaintenanceMode(ManagedObjectReference hostMor)
        {
            return m_basicsConnector.ExitHostMaintenanceMode(hostMor);
        }
        #endregion

        #region -- Optimized space handling

        /// <summary>
        /// Creates a folder under parentFolder. If creation throws an exception whose message
        /// contains "already exists", the method logs this and returns the existing folder found by
        /// name, so repeated calls yield that folder. The match depends on the wording of the error
        /// text.
        /// </summary>
        public ManagedObjectReference CreateFolder(ManagedObjectReference parentFolder, string folderName)
        {
            s_logger.Info("Creating folder {0} in folder {1}", folderName, parentFolder);
            try
            {
                return m_basicsConnector.CreateFolder(parentFolder, folderName);
            }
            catch (Exception e)
            {
                if (e.Message.Contains("already exists"))
                {
                    s_logger.Info("Datastore folder {0} already exists", folderName);
                    return GetFolderByName(parentFolder, folderName); // folder already exists
                }

                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Logs and delegates to the connector, with no fault handling of its own.
        /// </summary>
        public void DestroyDatastoreFolder(ManagedObjectReference folder)
        {
            s_logger.Info("Destroying folder {0}", folder);
            m_basicsConnector.DestroyDatastoreFolder(folder);
        }

        /// <summary>
        /// Logs and delegates to the connector; errors propagate to the caller.
        /// </summary>
        public void MoveDatastoreToFolder(ManagedObjectReference datastore, ManagedObjectReference toFolder)
        {
            s_logger.Info("Moving datastore {0} to {1}", datastore, toFolder);
            m_basicsConnector.MoveDatastoreToFolder(datastore, toFolder);
        }

        /// <summary>
        /// Reads the datastore's "summary" property.
        /// </summary>
        public DatastoreSummary GetDatastoreSummary(ManagedObjectReference datastoreMor)
        {
            return m_basicsConnector.GetDynamicProperty<DatastoreSummary>(datastoreMor, "summary");
        }

        /// <summary>
        /// Reads the datastore's "info" property.
        /// </summary>
        public DatastoreInfo GetDatastoreInfo(ManagedObjectReference datastoreMor)
        {
            return m_basicsConnector.GetDynamicProperty<DatastoreInfo>(datastoreMor, "info");
        }

        /// <summary>
        /// Reaches the storage system in two steps: read the host's configManager through this
        /// class's own GetDynamicProperty, take its storageSystem reference, and ask the connector
        /// to refresh that object.
        /// </summary>
        public void RefreshStorageSystem(ManagedObjectReference hostMor)
        {
            HostConfigManager hcm = GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            ManagedObjectReference storageSystem = hcm.storageSystem;
            m_basicsConnector.RefreshStorageSystem(storageSystem);
        }

        /// <summary>
        /// Reads the VM's "runtime" property.
        /// </summary>
        public VirtualMachineRuntimeInfo GetRuntimeInfoForVM(ManagedObjectReference vmMor)
        {
            return m_basicsConnector.GetDynamicProperty<VirtualMachineRuntimeInfo>(vmMor, "runtime");
        }
        #endregion

        #region -- Optimized disks handling

        /// <summary>
        /// Follows the same pattern as RemoveAllVMSnapshots: an existence check, then
        /// PromoteDisks_Task, with faults routed by type. Unlike that method, it passes no timeout.
        /// </summary>
        public void PromoteVmDisks(ManagedObjectReference vmMor)
        {
            if (!IsNamedObjectExists(vmMor))
            {
                Error("Virtual Machine {0} doesn't exist", vmMor.Value);
            }

            try
            {
                m_basicsConnector.PromoteDisks_Task(vmMor);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault($"Failed promoting disks for VM {vmMor.Value}", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed promoting disks for VM {0}", vmMor.Value);
            }
        }

        /// <summary>
        /// Returns, keyed by each virtual disk's device key, the changed areas that
        /// QueryChangedDiskAreas reports against a new temporary snapshot, queried from offset 0
        /// with change ID "*". The steps are: check change-tracking support, enable tracking if it
        /// is off, snapshot the VM, read the disks from the snapshot's config, query each disk,
        /// then in finally remove the snapshot and restore the tracking setting.
        /// </summary>
        public Dictionary<int, DiskChangeInfo> GetVmActiveRegions(ManagedObjectReference vmMor)
        {
            Dictionary<int, DiskChangeInfo> changedDisks = null;

            try
            {
                // take down basic info on the VM
                var caps = m_basicsConnector.GetDynamicProperty<VirtualMachineCapability>(vmMor, "capability");
                // The snapshot query below depends on change tracking, so lack of support is
                // reported through Error.
                bool cbtSuppported = caps.changeTrackingSupported;
                if (!cbtSuppported) Error("CBT not supported on this machine");

                var vmConfig = m_basicsConnector.GetDynamicProperty<VirtualMachineConfigInfo>(vmMor, "config");
                // The original setting decides whether the finally block switches tracking back
                // off.
                bool cbtEnabled = vmConfig.changeTrackingEnabled;

                if (!cbtEnabled)
                {
                    // enable CBT on the machine (must not effect the result)
                    var vcs = new VirtualMachineConfigSpec { changeTrackingEnabled = true, changeTrackingEnabledSpecified = true };
                    // This reconfigure goes directly to the connector, without ApplyConfigSpec's
                    // retries or fault routing.
                    m_basicsConnector.ReconfigVM_Task(vmMor, vcs);
                }

                // The finally block removes a snapshot only when this reference has been set.
                ManagedObjectReference snapMor = null;
                try
                {
                    // take a snapshot
                    m_basicsConnector.CreateSnapshot_Task(vmMor, "temporary snapshot", null, false, false, -1);

                    // extract current snapshot object
                    var si = m_basicsConnector.GetDynamicProperty<VirtualMachineSnapshotInfo>(vmMor, "snapshot");

                    // The snapshot just created is taken to be the VM's current snapshot, read
                    // back from its "snapshot" property.
                    snapMor = si.currentSnapshot;

                    // get the VM's disk IDs
                    var vmConfigInfo = m_basicsConnector.GetDynamicProperty<VirtualMachineConfigInfo>(snapMor, "config");

                    // Devices are read from the snapshot's config rather than the VM's, so the
                    // disk list matches the captured state. Only devices whose runtime type name
                    // is exactly "VirtualDisk" are kept, and their keys become the dictionary
                    // keys.
                    VirtualHardware hw = vmConfigInfo.hardware;

                    // loop over VM's disks
                    var devKeys =
                        from dev in hw.device
                        where dev.GetType().Name.Equals("VirtualDisk")
                        select dev.key;

                    // for each disk return a list of changed extents
                    changedDisks = devKeys.ToDictionary(
                                            devKey => devKey,
                            devKey => m_basicsConnector.QueryChangedDiskAreas(vmMor, snapMor, devKey, 0, "*"));
                }
                finally
                {
                    // remove the snapshot
                    if (snapMor != null) m_basicsConnector.RemoveSnapshot_Task(snapMor);

                    // This restore also runs when a step after enabling CBT throws.
                    if (!cbtEnabled)
                    {
                        // restore original CBT setting
                        var vcs = new VirtualMachineConfigSpec { changeTrackingEnabled = false, changeTrackingEnabledSpecified = true };
                        // The restore also goes straight to the connector and runs after the
                        // snapshot removal.
                        m_basicsConnector.ReconfigVM_Task(vmMor, vcs);
                    }
                }
            }

            catch (Exception exc)
            {
                // Only the exception's message is passed to Error, not the exception object.
                Error("Failed to get changed disk areas. Error={0}", exc.Message);
            }

            // Stays null when a step failed before the dictionary was built.
            return changedDisks;
        }

        /// <summary>
        /// Migrates the VM to hostMor, optionally into a resource pool. The pool may be null, and
        /// its ID is read with ?. so the messages then show empty text. The timeout comes from
        /// MigretVMTimeoutInMs cast to int.
        /// </summary>
        public void MigrateVM(ManagedObjectReference vmMor, ManagedObjectReference hostMor, ManagedObjectReference resourcePool)
        {
            string poolValue = resourcePool?.Value;
            try
            {
                m_basicsConnector.MigrateVM_Task(vmMor, hostMor, resourcePool, (int)m_tweaksRepository.MigretVMTimeoutInMs);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(
                    "Failed to migrate VM " + vmMor.Value + " to " + hostMor.Value + ", resourcePool " + poolValue, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to migrate VM {0} to {1}, resourcePool {2}",
                    vmMor.Value, hostMor.Value, poolValue);
            }
            // This line sits after the try/catch, not inside the try.
            s_logger.Info("Succeeded to migrate VM {0} to {1}, resourcePool {2}", vmMor.Value, hostMor.Value, poolValue);
        }

        /// <summary>
        /// Moves each listed disk to its own datastore in one RelocateVM_Task and passes optional
        /// status-report settings through to the connector.
        /// </summary>
        public void RelocateVolumes(ManagedObjectReference vmMor, Dictionary<string, ManagedObjectReference> diskFullPathToDatastoreMoref, BasicsReportTaskStatusSettings reportStatusSettings = null)
        {
            // Datastore references are reduced to their IDs so that the log lines and error
            // messages can print the mapping.
            var diskFullPathToDatastoreMorefInDatastoreValue = diskFullPathToDatastoreMoref.ToDictionary(d => d.Key, d => d.Value.Value);
            s_logger.Info($"{nameof(diskFullPathToDatastoreMoref)}: {diskFullPathToDatastoreMorefInDatastoreValue.DictionaryAsString()}");

            try
            {
                VirtualMachineConfigInfo vmConfigInfo = GetVmConfigInfo(vmMor);

                var vmRelocateSpec = new VirtualMachineRelocateSpec();

                var virtualMachineRelocateSpecDiskLocators = new List<VirtualMachineRelocateSpecDiskLocator>();

                foreach (var diskFullPath in diskFullPathToDatastoreMoref.Keys)
                {
                    ManagedObjectReference datastoreMoref = diskFullPathToDatastoreMoref[diskFullPath];

                    // Each disk is found by its full path in the current config; the relocate
                    // locator needs the disk's device key, not its path.
                    VirtualDisk disk = BasicsDisksHelpers.FindDisk(vmConfigInfo, diskFullPath);
                    int diskId = disk.key;

                    var vmRelocateSpecDiskLocator = new VirtualMachineRelocateSpecDiskLocator
                    {
                        datastore = datastoreMoref,
                        diskId = diskId,
                    };

                    virtualMachineRelocateSpecDiskLocators.Add(vmRelocateSpecDiskLocator);
                }
                vmRelocateSpec.disk = virtualMachineRelocateSpecDiskLocators.ToArray();

                // The timeout scales with the number of disks: RelocateVolumeTimeoutInSec × disk
                // count × 1000 ms. Example: 600 s and 3 disks give 1,800,000 ms. An empty
                // dictionary gives 0 and an empty locator array.
                int tweakBasedTimeoutInMs = ((int)m_tweaksRepository.RelocateVolumeTimeoutInSec) * diskFullPathToDatastoreMoref.Count * 1000;
                m_basicsConnector.RelocateVM_Task(vmMor, vmRelocateSpec, tweakBasedTimeoutInMs, reportStatusSettings);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(
                    "Failed to relocate VM " + vmMor.Value + ": " +
                    diskFullPathToDatastoreMorefInDatastoreValue.DictionaryAsString() + " ", e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to relocate VM {0}: {1}",
                    vmMor.Value, diskFullPathToDatastoreMorefInDatastoreValue.DictionaryAsString());
            }
            s_logger.Info("Succeeded to relocate VM {0} {1}",
                vmMor.Value, diskFullPathToDatastoreMorefInDatastoreValue.DictionaryAsString());
        }

        /// <summary>
        /// Moves the whole VM to a single datastore; only datastore is set on the spec. The
        /// timeout, -1 by default, is passed to the connector unchanged, with no report settings.
        /// </summary>
        public void RelocateVM(ManagedObjectReference vmMor, ManagedObjectReference datastoreMor, int timeoutInMilliseconds = -1)
        {
            try
            {
                var vmRelocateSpec = new VirtualMachineRelocateSpec
                {
                    datastore = datastoreMor,
                };

                m_basicsConnector.RelocateVM_Task(vmMor, vmRelocateSpec, timeoutInMilliseconds, reportSettings: null);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault(
                    "Failed to relocate VM " + vmMor.Value + " to " + datastoreMor.Value, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed to relocate VM {0} to {1}",
                    vmMor.Value, datastoreMor.Value);
            }
            s_logger.Info("Succeeded to relocate VM {0} to {1}", vmMor.Value, datastoreMor.Value);
        }
        #endregion
    }
}
